/*
 * Flies a projectile in a straight line toward where the tagged Player stood when it spawned, and
 * removes it on touching a Player or Wall trigger.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public GameObject player;
    private float speed = 13f;
    private Vector2 lastPlayerPos, pos, direction;
    private Rigidbody2D rb;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        rb = GetComponent<Rigidbody2D>();
        pos = transform.position;
        lastPlayerPos = player.transform.position;
        // The aim is fixed once here, so later player movement doesn't steer the bullet.
        direction = lastPlayerPos - pos;
        direction.Normalize();
        transform.right = direction;

    }
    //UpdateBullet
    void Update()
    {
        // Reapplied every frame to hold the speed constant.
        rb.velocity = direction.normalized * speed;
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player" || collision.tag == "Wall") {
            Debug.Log("Collided with player or wall");
            Destroy(gameObject);
        }

    }
}
