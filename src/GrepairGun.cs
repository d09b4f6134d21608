/*
 * Aims the gun at the mouse around the player and, on left-button release, fires a pellet that
 * alternates between repair and destroy shots, each with its own sound, knockback and indicator
 * color. Update counts the cooldown down and recomputes the aim. Shoot spawns the pellet, pushes
 * the player and restarts the cooldown.
 */
using UnityEngine;

public class GrepairGun : MonoBehaviour
{
    public bool canShoot = true;
    public Rigidbody2D playerRigidbody;
    public Animator playerAnimator;
    public Transform barrelEnd;
    public SpriteRenderer pelletIndicator;
    public Animator cameraShakeAnimator;
    private AudioSource gunshotSource;
    public AudioClip repairShotAudio, destroyShotAudio;
    public Color repairIndicator, destroyIndicator, cooldownIndicator;
    public bool isRepairShot = true;
    private float fireCooldown;
    public float fireRate = 1.0f;
    public float repairShotKnockback = -5f, destroyShotKnockback = -10f;
    public GameObject repairShot, destroyShot;

    Vector2 relativeMousePos;
    // Start is called before the first frame update
    void Start()
    {
        gunshotSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (fireCooldown > 0)
        {
            fireCooldown -= Time.deltaTime;
        }

        if (canShoot && fireCooldown <= 0)
        {
            pelletIndicator.color = isRepairShot ? repairIndicator : destroyIndicator;
            // Shoot runs before this frame's aim is recomputed, so it uses the previous frame's
            // direction and rotation.
            if (Input.GetMouseButtonUp(0))
            {
                Shoot();
            }
        }

        Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        relativeMousePos = mousePos - new Vector2(playerRigidbody.transform.position.x, playerRigidbody.transform.position.y);
        relativeMousePos.Normalize();
        transform.rotation = Quaternion.Euler(0f, 0f, Mathf.Atan2(relativeMousePos.y, relativeMousePos.x) * Mathf.Rad2Deg);
    }

    private void Shoot()
    {
        Instantiate(isRepairShot ? repairShot : destroyShot, barrelEnd.position, transform.rotation);
        // Knockbacks are negative, so the player is thrown opposite the aim. Aiming right at (1,0)
        // with a repair shot gives a velocity of (-5,0).
        playerRigidbody.velocity = relativeMousePos * (isRepairShot ? repairShotKnockback : destroyShotKnockback);
        gunshotSource.PlayOneShot(isRepairShot ? repairShotAudio : destroyShotAudio);
        isRepairShot = !isRepairShot;
        fireCooldown = fireRate;
        playerAnimator.SetTrigger("Gunshot");
        // Stays the cooldown color until Update repaints it once fireCooldown reaches zero.
        pelletIndicator.color = cooldownIndicator;
        cameraShakeAnimator.SetTrigger("Shot");
    }
}
