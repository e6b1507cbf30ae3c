/*
 * On scene start, shows only the menu, hiding the game, countdown and game-over panels.
 */
using UnityEngine;

public class Init : MonoBehaviour
{
    public GameObject Menu;
    public GameObject InGame;
    public GameObject Timer;
    public GameObject GameOver;

    void Start()
    {
        Menu.gameObject.SetActive(true);
        InGame.gameObject.SetActive(false);
        Timer.gameObject.SetActive(false);
        GameOver.gameObject.SetActive(false);
    }

}
