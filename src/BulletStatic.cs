using UnityEngine;

public class BulletStatic : MonoBehaviour
{
    public GameObject rotationPivot, staticTurret, staticTurretBody;
    private float speed = 13f;
    private Rigidbody2D rb;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        staticTurret = GameObject.FindWithTag("Static Turret");
        // Direction comes from the firing turret's pivot, else from whichever object tagged RotationPivot this search returns.
        if (rotationPivot == null) rotationPivot = GameObject.FindGameObjectWithTag("RotationPivot");
        Debug.Log("Rotation Pivot Z: " + rotationPivot.transform.localEulerAngles.z);
    }
    //UpdateBullet
    void Update()
    {
        // The pivot's z angle to the nearest degree: 0 up, 270 left, 90 down, 180 right. For any
        // other angle the velocity is left unchanged.
        float angle = Mathf.Round(rotationPivot.transform.localEulerAngles.z) % 360;
        if (angle == 0){
            rb.velocity = Vector3.up * speed;
        }else if (angle == 270){
            rb.velocity = Vector3.left * speed;
        }else if (angle == 90){
            rb.velocity = Vector3.down * speed;
        }else if (angle == 180){
            rb.velocity = Vector3.right * speed;
        }

        

        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player" || collision.tag == "Wall") {
            Debug.Log("Collided with player or wall");
            Destroy(gameObject);
        }

    }
}
