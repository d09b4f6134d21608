/*
 * Undoes any inherited rotation after each frame's updates, keeping this object unrotated.
 */
using UnityEngine;

public class KeepCameraRotatedLikeThat : MonoBehaviour
{
    void LateUpdate()
    {
        transform.rotation = Quaternion.identity;
    }
}
