/*
 * Slides the enemy horizontally toward the tagged Player whenever the player is within 6 units,
 * keeping its own height.
 */
using UnityEngine;

public class EnemyGroundedFollow : MonoBehaviour
{
    [Header("Player")]
    public GameObject player;
    private Rigidbody2D playerRb;
    private Vector2 playerPos, targetXPos;

    [Header("EnemyGroundedFollow")]
    public float speed = 8f;
    public float health = 1f;

    private Animator animator;
    private float step;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        animator = GetComponent<Animator>();
        playerRb = player.GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if ((player.transform.position - transform.position).magnitude <= 6)
        {
            FollowPlayerX();
        }


    }

    void FollowPlayerX(){
        playerPos = player.transform.position;
        step = speed * Time.deltaTime;
        // The target shares the player's x but this object's y, so the enemy never moves
        // vertically. MoveTowards caps each frame's move at speed times frame time.
        targetXPos = new Vector2(playerPos.x, transform.position.y);
        transform.position = Vector2.MoveTowards(transform.position, targetXPos, step);
        // The animator gets the player's rigidbody speed, not this enemy's.
        animator.SetFloat("Velocity", playerRb.velocity.magnitude);
    }
}
