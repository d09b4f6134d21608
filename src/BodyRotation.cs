/*
 * Turns this object toward the gun's rotation each frame, easing by rotationSpeed times frame
 * time.
 */
using UnityEngine;

public class BodyRotation : MonoBehaviour
{
    public Transform gun;
    public float rotationSpeed = 1f;
    
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.rotation = Quaternion.Lerp(transform.rotation, gun.rotation, rotationSpeed * Time.deltaTime);
    }
}
