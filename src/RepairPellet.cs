/*
 * Launches a pellet along its right axis, fades and shrinks it during its final second, and
 * destroys it when its timer runs out. The first hit on anything outside layer 8 slows it and
 * starts that final second.
 */
using UnityEngine;

public class RepairPellet : MonoBehaviour
{
    public bool isRepair;
    public float bulletVelocity = 10f;
    public float bulletDespawnTime = 1f;
    private SpriteRenderer sr;
    private TrailRenderer tr;

    private float despawnTimer = 3f;

    // Start is called before the first frame update
    void Start()
    {
        sr = GetComponent<SpriteRenderer>();
        tr = GetComponent<TrailRenderer>();
        despawnTimer = bulletDespawnTime;

        GetComponent<Rigidbody2D>().velocity = transform.right * bulletVelocity;
    }

    // Update is called once per frame
    void Update()
    {
        despawnTimer -= Time.deltaTime;
        if (despawnTimer < 0)
        {
            Destroy(gameObject);
        }
        if (despawnTimer <= 1)
        {
            Color TempColor = sr.color;
            // Alpha falls by 1 and each scale axis by 0.5 per second.
            TempColor.a -= 1f * Time.deltaTime;
            sr.color = TempColor;
            transform.localScale -= Vector3.one * Time.deltaTime * .5f;
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.layer != 8)
        {
            GetComponent<Rigidbody2D>().velocity = GetComponent<Rigidbody2D>().velocity / 4;
            // Setting the timer to 1 restarts the final-second fade from the moment of impact.
            despawnTimer = 1;
            tr.emitting = false;
            // Disabling the collider stops further hits, so the pellet acts only once.
            GetComponent<BoxCollider2D>().enabled = false;
            Color TempColor = tr.startColor;
            TempColor.a = 1;
            sr.color = TempColor;
        }
    }
}
