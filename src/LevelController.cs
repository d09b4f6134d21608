using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelController : MonoBehaviour
{
    public int levelID, nextLevelID;
    public int health = 1;
    public Animator transitionCircle, cameraShake;
    /// <summary>
    /// -1 means idle. A positive value counts down to loading nextLevelID.
    /// </summary>
    float levelEndTimer = -1;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (levelEndTimer > 0){
            levelEndTimer = levelEndTimer - Time.deltaTime;
        }
        // A finished countdown lands in (-1, 0], which triggers the load; the idle value -1 does
        // not.
        if (levelEndTimer > -1 && levelEndTimer <= 0){
            Debug.Log("Changing Scene?");
            SceneManager.LoadScene(nextLevelID);
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.layer == 12) // If the player enters the trigger of the level end flag...
        {
            transitionCircle.SetTrigger("End");
            // One second gives the transition circle time to play before the load.
            levelEndTimer = 1;
        }
        if (collision.gameObject.layer == 11) // If the player is hit by a bullet...
        {
            health = health - 1;
            // Knockback is a quarter of the bullet's velocity.
            GetComponent<Rigidbody2D>().velocity = collision.GetComponent<Rigidbody2D>().velocity * 0.25f;
            cameraShake.SetTrigger("Shot");
            if (health == 0) {
                // On death the next level is set to this one, so the load restarts it.
                nextLevelID = levelID;
                transitionCircle.SetTrigger("End");
                levelEndTimer = 1;
            }
        }
    }
    /// <summary>
    /// Same damage handling for bullets that collide instead of trigger.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.layer == 11) // If the player is hit by a bullet...
        {
            health = health - 1;
            GetComponent<Rigidbody2D>().velocity = collision.gameObject.GetComponent<Rigidbody2D>().velocity * 0.25f;
            cameraShake.SetTrigger("Shot");
            if (health == 0) {
                nextLevelID = levelID;
                transitionCircle.SetTrigger("End");
                levelEndTimer = 1;
            }
        }
    }
}
