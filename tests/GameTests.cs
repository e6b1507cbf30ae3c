/*
 * Drives the game through GameScene's Press and Run, then checks the panels, texts and sprites.
 * xUnit builds a new instance for each test, so each test starts from a fresh scene that has run
 * one frame. The helpers wrap common steps, such as a click followed by one frame, or play
 * followed by the countdown.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    readonly GameScene scene = new GameScene();

    public GameTests() => scene.Run(GameScene.Step);

    /// <summary>
    /// Parses the in-game time text, so it fails if that text is not a number.
    /// </summary>
    float PlayTime => float.Parse(scene.timeText.text);
    /// <summary>
    /// Finds the plate whose sprite matches the main plate.
    /// </summary>
    string RightPick => "pick " + Array.FindIndex(scene.plates, p => GameScene.SpriteOf(p) == GameScene.SpriteOf(scene.mainPlate));

    void Click(string button)
    {
        // Fails the test if the button's panel is hidden, then runs one frame so the handler's
        // effects show up.
        Assert.True(scene.Press(button));
        scene.Run(GameScene.Step);
    }

    void StartGame()
    {
        Click("play");
        // 3.5 seconds is 35 frames, enough for the countdown that starts at "3" to finish.
        scene.Run(3.5f);
    }

    void AssertStage(int stage)
    {
        var pictures = "ABCDEFGHI".Select(letter => $"{stage}{letter}");
        Assert.Equal(stage + "Stage", scene.stageText.text);
        // Sorting lets the plates hold the stage's nine pictures in any order, but each exactly
        // once.
        Assert.Equal(pictures, scene.plates.Select(GameScene.SpriteOf).Order());
        Assert.Contains(GameScene.SpriteOf(scene.mainPlate), pictures);
    }

    void AssertGameOver(string text)
    {
        Assert.False(scene.inGame.activeSelf);
        Assert.True(scene.gameOver.activeSelf);
        Assert.Equal(text, scene.gameOverText.text);
    }

    [Fact]
    public void StartShowsOnlyTheMenu()
    {
        Assert.True(scene.menu.activeSelf);
        Assert.False(scene.timer.activeSelf || scene.inGame.activeSelf || scene.gameOver.activeSelf);
    }

    [Fact]
    public void PlayCountsDownThenDealsStageOne()
    {
        Click("play");
        Assert.False(scene.menu.activeSelf);
        Assert.Equal("3", scene.countdown.text);
        scene.Run(3.5f);
        Assert.False(scene.timer.activeSelf);
        AssertStage(1);
        Assert.InRange(PlayTime, 29, 30);
    }

    [Fact]
    public void RightPlateDealsTheNextStage()
    {
        StartGame();
        Click(RightPick);
        AssertStage(2);
    }

    [Fact]
    public void WrongPlateCostsThreeSeconds()
    {
        StartGame();
        var before = PlayTime;
        // Picks plate 0, or plate 1 when 0 is the right one.
        Click(RightPick == "pick 0" ? "pick 1" : "pick 0");
        // The 3-second penalty plus the 0.1-second frame that Click runs.
        Assert.Equal(before - 3.1f, PlayTime, 0.01f);
        Assert.Equal("1Stage", scene.stageText.text);
    }

    [Fact]
    public void RightPlateOnTheFinalStageClears()
    {
        StartGame();
        // With finStage 3, three right picks go from stage 1 through 2 and 3 to the clear screen.
        for (int i = 0; i < 3; i++) Click(RightPick);
        AssertGameOver("Clear!");
    }

    [Fact]
    public void TimeRunningOutEndsTheGame()
    {
        StartGame();
        // 300 frames use up the 30-second play time.
        scene.Run(30);
        AssertGameOver("GAME OVER");
    }

    [Fact]
    public void RestartPlaysAgainFromStageOne()
    {
        StartGame();
        Click(RightPick);
        scene.Run(30);
        Click("restart");
        Assert.Equal("3", scene.countdown.text);
        scene.Run(3.5f);
        AssertStage(1);
        Assert.InRange(PlayTime, 29, 30);
    }

    [Fact]
    public void MenuLeavesTheGameOverPanel()
    {
        StartGame();
        scene.Run(30);
        Click("menu");
        Assert.False(scene.gameOver.activeSelf);
        Assert.True(scene.menu.activeSelf);
    }

    [Fact]
    public void ExitQuits()
    {
        var quit = false;
        Application.quitting += () => quit = true;
        Click("exit");
        Assert.True(quit);
    }
}
