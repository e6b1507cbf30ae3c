/*
 * Counts down three seconds on screen, then hides itself and starts a game. It resets the round
 * timer and stage, activates InGame, and requests the first stage.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartTimer : MonoBehaviour
{
    public GameObject InGame;
    public GameObject Timer;
    public Text timeText;
    public Text gameOverText;
    float time = 3f;
    void Start()
    {
        time = 3f;
    }

    void Update()
    {
        time -= Time.deltaTime;
        // Rounds up, so 2.4 seconds left shows as 3.
        timeText.text = Mathf.Ceil(time).ToString();

        if (time < 0)
        {
            Timer.gameObject.SetActive(false);
            InGame.gameObject.GetComponent<Timer>().ResetTimer();
            InGame.gameObject.GetComponent<GamePlay>().ResetGame();
            // InGame must be active before GameObject.Find, which only finds active objects.
            InGame.gameObject.SetActive(true);
            GameObject.Find("InGame").SendMessage("NextStage");
            // Preset so a later timeout shows this text, unless a clear has replaced it.
            gameOverText.text = "GAME OVER";

        }
    }
    public void ResetTimer()
    {
        time = 3f;
    }
}
