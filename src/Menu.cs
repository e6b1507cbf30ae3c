/*
 * Starts play from the menu by hiding its button and running the three-second countdown, or quits
 * the application.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
    public GameObject MenuButton;
    public GameObject Timer;
    GameObject StartTimer;

    public void PlayGame()
    {
        MenuButton.gameObject.SetActive(false);
        Timer.gameObject.GetComponent<StartTimer>().ResetTimer();
        Timer.gameObject.SetActive(true);
    }

    public void ExitGame()
    {
        Application.Quit();
        Debug.Log("GameExit");
    }
}
