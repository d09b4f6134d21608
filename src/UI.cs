/*
 * Switches between the main menu and credits screens by toggling their active state, and Play
 * loads the scene after the current one in build order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UI : MonoBehaviour
{
    [Header("Screens")]
    public GameObject mainMenuScreen;
    public GameObject creditsScreen;
    // Start is called before the first frame update
    void Start()
    {

    }
    public void toCredits()
    {
        mainMenuScreen.SetActive(false);
        creditsScreen.SetActive(true);

    }
    public void toMenu()
    {
        creditsScreen.SetActive(false);
        mainMenuScreen.SetActive(true);
    }
    public void Play()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}
