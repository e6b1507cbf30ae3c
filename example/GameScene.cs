/*
 * Builds a fresh scene of four panels, a main plate and nine plates. It adds the game's scripts to
 * them, hands each script the objects and settings it reads, and maps button names to the panel
 * each sits on and the handler it calls. Press runs a handler only while its panel is active. Run
 * advances the engine in frames of Step seconds, and Screen renders the active panels as text.
 * Scripts get Start only on the first Run, so all wiring must be done in the constructor before
 * then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The objects the editor's scene would hold, wired, and its buttons.
/// </summary>
public class GameScene
{
    /// <summary>
    /// Seconds per simulated frame; Run(3.5f) gives Math.Round(35) = 35 frames.
    /// </summary>
    public const float Step = 0.1f;

    public GameObject menu, timer, inGame, gameOver, mainPlate;
    public GameObject[] plates = new GameObject[9];
    public Text countdown, stageText, timeText, gameOverText, scoreText;
    /// <summary>
    /// Maps each button name to the panel it sits on and its handler, so that Press can refuse a
    /// click on a hidden panel.
    /// </summary>
    public Dictionary<string, (GameObject panel, Action click)> buttons = new();

    public GameScene()
    {
        // Empties the engine's object list, so a second GameScene, such as one per test, does not
        // also run the previous scene's scripts.
        Engine.NewScene();
        var init = new GameObject("Canvas").AddComponent<Init>();
        init.Menu = menu = new GameObject("Menu");
        init.Timer = timer = new GameObject("Timer");
        init.InGame = inGame = new GameObject("InGame");
        init.GameOver = gameOver = new GameObject("GameOver");
        mainPlate = new GameObject("MainPlate");
        mainPlate.AddComponent<Image>();
        // The in-game and game-over panels each carry two Text components, and GetComponent would
        // return only the first, so each one is kept in its own field.
        countdown = timer.AddComponent<Text>();
        stageText = inGame.AddComponent<Text>();
        timeText = inGame.AddComponent<Text>();
        gameOverText = gameOver.AddComponent<Text>();
        scoreText = gameOver.AddComponent<Text>();

        var menuScript = menu.AddComponent<Menu>();
        menuScript.MenuButton = menu;
        menuScript.Timer = timer;

        var startTimer = timer.AddComponent<StartTimer>();
        startTimer.InGame = inGame;
        startTimer.Timer = timer;
        startTimer.timeText = countdown;
        startTimer.gameOverText = gameOverText;

        var gamePlay = inGame.AddComponent<GamePlay>();
        gamePlay.stageText = stageText;
        gamePlay.scoreText = scoreText;
        gamePlay.gameOverText = gameOverText;
        gamePlay.mPlate = mainPlate;
        gamePlay.finStage = 3;
        // Handed over while still empty; the loop below fills this same array before any frame
        // runs, so the script sees all nine plates when it starts.
        gamePlay.Plate = plates;
        // Makes 27 sprites named stage digit then letter in stage order, so index 9 is "2A"; the
        // three stages match finStage.
        gamePlay.Image = (from stage in "123" from letter in "ABCDEFGHI" select new Sprite { name = $"{stage}{letter}" }).ToArray();

        var playTimer = inGame.AddComponent<Timer>();
        playTimer.timeText = timeText;
        playTimer.ScoreText = scoreText;
        playTimer.inGame = inGame;
        playTimer.gameOver = gameOver;
        playTimer.reTime = 30;

        var gameOverScript = gameOver.AddComponent<GameOver>();
        gameOverScript.gameOver = gameOver;
        gameOverScript.menu = menu;
        gameOverScript.Timer = timer;

        for (int i = 0; i < 9; i++)
        {
            plates[i] = new GameObject("Plate" + i);
            plates[i].AddComponent<Image>();
            var select = plates[i].AddComponent<ImgSelect>();
            // The loop variable is shared by every lambda, so each one captures its own copy;
            // otherwise every pick would send 9.
            int num = i;
            buttons["pick " + i] = (inGame, () => select.SendNum(num));
        }
        buttons["play"] = (menu, menuScript.PlayGame);
        buttons["exit"] = (menu, menuScript.ExitGame);
        buttons["restart"] = (gameOver, gameOverScript.Restart);
        buttons["menu"] = (gameOver, gameOverScript.Menu);
    }

    /// <summary>
    /// Gives null when the plate has no sprite yet.
    /// </summary>
    public static string SpriteOf(GameObject plate) => plate.GetComponent<Image>().sprite?.name;

    public bool Press(string button)
    {
        // An unknown name throws KeyNotFoundException, so callers check the key first.
        var (panel, click) = buttons[button];
        if (!panel.activeSelf) return false;
        click();
        return true;
    }

    public void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Step); i++) Engine.Frame(Step);
    }

    public string Screen()
    {
        // Gives one line per active panel, in a fixed order, so several panels can show at once.
        var screen = menu.activeSelf ? "[Menu] play | exit\n" : "";
        if (timer.activeSelf) screen += $"[Countdown] {countdown.text}\n";
        if (inGame.activeSelf)
            screen += $"[{stageText.text} {timeText.text}] main {SpriteOf(mainPlate)}, plates {string.Join(" ", plates.Select((p, i) => $"{i}:{SpriteOf(p)}"))}\n";
        if (gameOver.activeSelf) screen += $"[{gameOverText.text}] {scoreText.text}: restart | menu\n";
        return screen;
    }
}
