/*
 * Tracks a health count on an object that hits from layer 9 objects raise or lower, swapping its
 * sprite and collider when the count passes through zero. Start applies the look for the initial
 * repaired or destroyed state. OnCollisionEnter2D reads the hitting object's RepairPellet.isRepair
 * to pick the direction of change.
 */
using UnityEngine;

public class Destructable : MonoBehaviour
{
    public bool isRepaired = true;
    public bool destroyWhenDestroyed = false;
    public bool canBeDestroyed = true;
    public bool canBeRepaired = false;
    public int startHealth = 1;
    public int health = 1;
    public int maxHealth = 1;
    public int minHealth = -1;
    public Sprite destroyedSprite;
    public Sprite repairedSprite;
    public bool collisionWhenDestroyed = false;
    public bool collisionWhenRepaired = true;

    SpriteRenderer sr;
    BoxCollider2D col;

    // Start is called before the first frame update
    void Start()
    {
        health = startHealth;
        sr = GetComponent<SpriteRenderer>();
        col = GetComponent<BoxCollider2D>();
        sr.sprite = isRepaired ? repairedSprite : destroyedSprite;
        col.enabled = isRepaired ? collisionWhenRepaired : collisionWhenDestroyed;
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.layer == 9)
        {
            bool trueIfRepairedFalseIfDestroyed = collision.gameObject.GetComponent<RepairPellet>().isRepair;
            // Health moves by one per hit and stays within minHealth to maxHealth.
            if (trueIfRepairedFalseIfDestroyed && health < maxHealth)
            {
                health++;
            }
            else if (!trueIfRepairedFalseIfDestroyed && health > minHealth)
            {
                health--;
            }

            // Zero is the crossing point. With defaults, a destroy hit takes 1 to 0 and flips the
            // object to destroyed at -1. A repair hit then takes -1 to 0 and flips it back to 1.
            if (health == 0)
            {
                if (isRepaired && canBeDestroyed && !trueIfRepairedFalseIfDestroyed)
                {
                    // Destroy The Thing
                    if (destroyWhenDestroyed)
                    {
                        // Destroy takes effect at frame end, so the lines below still run.
                        Destroy(gameObject);
                    }

                    sr.sprite = destroyedSprite;
                    col.enabled = collisionWhenDestroyed;
                    isRepaired = false;
                    health = -1;
                }
                else if (!isRepaired && canBeRepaired && trueIfRepairedFalseIfDestroyed)
                {
                    sr.sprite = repairedSprite;
                    col.enabled = collisionWhenRepaired;
                    isRepaired = true;
                    health = 1;
                }
            }
        }
    }
}
