// The start: it does the part of the engine that the scene files and a player would do. It builds
// the game's scenes (Scenes.cs), reads commands from standard input, runs the frames on the engine
// stand-in in stubs/ and prints what the screen would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Reads commands until input ends or Application.Quit sets Engine.quit; after a quit, any
    /// lines still waiting are not read.
    /// </summary>
    public static void Main()
    {
        Engine.Boot(Scenes.BuildOrder);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Run(line, Console.Out);
        }
    }

    /// <summary>Runs one command line; each runs frames, but show, which prints the screen.</summary>
    public static void Run(string line, TextWriter output)
    {
        // Runs of spaces count as one separator, so "wait  5" is the same as "wait 5".
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines that start with # are skipped, so a command script can hold
        // remarks.
        if (words.Length == 0 || words[0].StartsWith('#')) return;
        // Every word after the command is parsed with the invariant culture. A word that is not a
        // number becomes NaN, so "walk 1 0 50" gives [1, 0, 50] and "key e" gives [NaN].
        float[] numbers = words.Skip(1)
            .Select(word => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float number) ? number : float.NaN)
            .ToArray();
        // True only for exactly count arguments, all of them numbers.
        bool Numbers(int count) => numbers.Length == count && !numbers.Any(float.IsNaN);
        // Lower-cased because Input looks keys up by lower-case names, so "Escape" matches
        // GetKeyDown(KeyCode.Escape).
        string key = words.Length > 1 ? words[1].ToLowerInvariant() : null;

        switch (words[0])
        {
            // The cast truncates, so "wait 2.7" runs 2 frames and a negative count runs none.
            case "wait" when Numbers(1):
                Frames((int)numbers[0], frame => { });
                break;
            case "key" when words.Length == 2:
                Frames(1, frame => Input.keysDown.Add(key));
                break;
            // words.Length == 3 makes numbers two long; numbers[0] is the key's NaN and is
            // ignored. The key is down only on frame 0 but held on every frame.
            case "hold" when words.Length == 3 && !float.IsNaN(numbers[1]):
                Frames((int)numbers[1], frame =>
                {
                    if (frame == 0) Input.keysDown.Add(key);
                    Input.keysHeld.Add(key);
                });
                break;
            case "mouse" when Numbers(2):
                Frames(1, frame =>
                {
                    Input.axes["Mouse X"] = numbers[0];
                    Input.axes["Mouse Y"] = numbers[1];
                });
                break;
            // "walk forward sideways frames": the first number goes to Vertical, the second to
            // Horizontal, and both are set again on each frame.
            case "walk" when Numbers(3):
                Frames((int)numbers[2], frame =>
                {
                    Input.axes["Vertical"] = numbers[0];
                    Input.axes["Horizontal"] = numbers[1];
                });
                break;
            // With no numbers, the click lands at the screen centre, where Input.Clear leaves
            // mousePosition.
            case "click" when words.Length == 1 || Numbers(2):
                Frames(1, frame =>
                {
                    Input.leftButtonDown = true;
                    if (words.Length == 3) Input.mousePosition = new Vector3(numbers[0], numbers[1], 0);
                });
                break;
            case "press" when words.Length == 2:
                // Button names keep their case. The first active object with a Buttons entry of
                // that name wins.
                var onClick = Engine.objects.Where(o => o.activeSelf)
                    .Select(o => o.GetComponent<Buttons>()?.onClick.GetValueOrDefault(words[1]))
                    .FirstOrDefault(action => action != null);
                if (onClick == null)
                {
                    output.WriteLine("no button " + words[1]);
                    break;
                }
                // The action runs between frames. The frame after it lets a scene load that the
                // action requested take effect.
                onClick();
                Frames(1, frame => { });
                break;
            case "show" when words.Length == 1:
                Show(output);
                break;
            default:
                output.WriteLine("unknown command: " + line);
                break;
        }
    }

    // A key typed is down and held for that frame.
    static void Frames(int count, Action<int> input)
    {
        // Input is set anew on every frame because Engine.Frame clears it afterwards. The loop
        // stops as soon as a frame quits.
        for (int frame = 0; frame < count && !Engine.quit; frame++)
        {
            input(frame);
            // Lets GetKey see a key on the same frame it goes down.
            Input.keysHeld.UnionWith(Input.keysDown);
            Engine.Frame();
        }
    }

    static void Show(TextWriter output)
    {
        string cursor = Cursor.lockState == CursorLockMode.Locked ? "locked" : "free";
        output.WriteLine($"scene {SceneManager.GetActiveScene().buildIndex}, cursor {cursor}");
        foreach (var shown in Engine.objects.Where(o => o.activeSelf))
        {
            var position = shown.transform.position;
            // The first text found wins: 3D text, then UI text, then legacy Text.
            string text = shown.GetComponent<TextMeshPro>()?.text ?? shown.GetComponent<TextMeshProUGUI>()?.text ?? shown.GetComponent<Text>()?.text;
            var parts = new[]
            {
                shown.name,
                FormattableString.Invariant($"({position.x:0.00}, {position.y:0.00}, {position.z:0.00})"),
                text == null ? null : $"\"{text}\"",
                shown.GetComponent<Image>()?.sprite?.name,
                shown.GetComponent<Renderer>()?.material?.name,
            };
            // Parts that are null are dropped, so a table prints as "Start (0.00, 1.00, 3.00)
            // plain".
            output.WriteLine(string.Join(" ", parts.Where(part => part != null)));
        }
    }
}
