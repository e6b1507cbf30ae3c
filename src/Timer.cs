/*
 * Counts down the round time, showing two decimals. Once it reaches zero, it swaps the game panel
 * for the game-over panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    public Text timeText;
    public Text ScoreText;
    public GameObject inGame;
    public GameObject gameOver;
    public float reTime;

    float time;

    void Update()
    {
        if (time > 0)
        {
            time -= Time.deltaTime;
            timeText.text = string.Format("{0:N2}", time);
        }
        else
        {
            // Runs every frame while time is at or below zero, so a single Update ends the round.
            inGame.gameObject.SetActive(false);
            gameOver.gameObject.SetActive(true);
        }
    }
    public void ImgFalse()
    {
        // A wrong pick costs three seconds.
        time -= 3;
    }
    public void Clear()
    {
        // Zero ends the round on the next Update.
        time = 0;
    }

    public void ResetTimer()
    {
        time = reTime;
    }
}
