using UnityEngine;

public class Healthbar : MonoBehaviour
{
    public LevelController player;
    public Sprite threeHearts, twoHearts, oneHeart, zeroHearts;

    SpriteRenderer sr;

    // Start is called before the first frame update
    void Start()
    {
        sr = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // Any health outside 1..3, including 0, negative or above 3, shows zero hearts.
        if (player.health == 3)
        {
            sr.sprite = threeHearts;
        }
        else if (player.health == 2)
        {
            sr.sprite = twoHearts;
        }
        else if (player.health == 1)
        {
            sr.sprite = oneHeart;
        }
        else
        {
            sr.sprite = zeroHearts;
        }
    }
}
