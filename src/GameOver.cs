/*
 * Handles the two game-over panel buttons: Restart reruns the three-second countdown into a new
 * game, and Menu hides the panel and shows the menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOver : MonoBehaviour
{
    public GameObject gameOver;
    public GameObject menu;
    public GameObject Timer;

    public void Restart()
    {
        gameOver.gameObject.SetActive(false);
        // The countdown is rewound before reactivation so it starts again from three seconds.
        Timer.gameObject.GetComponent<StartTimer>().ResetTimer();
        Timer.gameObject.SetActive(true);
    }
    public void Menu()
    {
        gameOver.gameObject.SetActive(false);
        menu.gameObject.SetActive(true);

    }
}
