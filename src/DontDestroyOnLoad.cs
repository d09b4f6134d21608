using UnityEngine;

public class DontDestroyOnLoad : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Keeps this object alive across scene loads, e.g. from the menu into a level.
        DontDestroyOnLoad(gameObject);
    }
}
