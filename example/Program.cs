/*
 * Reads commands from standard input and turns each one into a button press or a wait, rendering
 * the scene after each. The loop ends at end of input or once Application.quitting fires.
 */
using System;
using UnityEngine;

/// <summary>
/// Runs the scene's frames and turns typed commands into button presses.
/// </summary>
public static class Program
{
    public static void Main()
    {
        var quit = false;
        Application.quitting += () => quit = true;
        var scene = new GameScene();
        // One frame lets every script run Start before the first screen is printed.
        scene.Run(GameScene.Step);
        Console.Write(scene.Screen());
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            // "wait 2.5" runs 25 frames; text that does not parse falls through to the help
            // message.
            if (line.StartsWith("wait ") && float.TryParse(line[5..], out var seconds))
                scene.Run(seconds);
            else if (!scene.buttons.ContainsKey(line))
                Console.WriteLine("commands: play, exit, pick N (0-8), restart, menu, wait SECONDS");
            else if (scene.Press(line))
                scene.Run(GameScene.Step);
            else
                Console.WriteLine(line + ": its panel is hidden, not pressed");
            // After exit, the last screen is skipped.
            if (!quit) Console.Write(scene.Screen());
        }
    }
}
