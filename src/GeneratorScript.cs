using UnityEngine;

public class GeneratorScript : MonoBehaviour
{
    Animator anim;
    Destructable dest;
    public int power;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();    
        dest = GetComponent<Destructable>();
    }

    // Update is called once per frame
    void Update()
    {
        anim.SetInteger("Health", dest.health);
        // Power is health minus one, e.g. health 1 gives 0, health -1 gives -2.
        power = dest.health - 1;
    }
}
