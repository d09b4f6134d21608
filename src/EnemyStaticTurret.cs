/*
 * Fires one bullet from the barrel end every 2.625 seconds, handing the turret's pivot to
 * BulletStatic bullets so they travel along the pivot's facing.
 */
using System.Collections;
using UnityEngine;

public class EnemyStaticTurret : MonoBehaviour
{
    [Header("Turret parts")]
    public GameObject endOfBarrell, bullet, rotationPivot, turretSection;
    [Header("Turret Stats")]
    public float health = 2f;
    private bool canShoot = true;

    private void Update()
    {
        if (canShoot == true)
        {
            // Spawns unrotated; a turret bullet flies by this turret's pivot.
            GameObject shot = Instantiate(bullet, endOfBarrell.transform.position, Quaternion.identity);
            if (shot.GetComponent<BulletStatic>() != null) shot.GetComponent<BulletStatic>().rotationPivot = rotationPivot;
            // Cleared here and set back by the coroutine, so Update spawns at most one shot per
            // wait.
            canShoot = false;
            StartCoroutine("ShootPlayer");
        }

    }

    IEnumerator ShootPlayer()
    {
        yield return new WaitForSeconds(2.625f);
        canShoot = true;

    }
}
