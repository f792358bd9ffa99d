// The start: registers the builders of the scenes that the client loads by name, loads "Menu",
// runs the frame loop and reads the typed commands that stand in for the touch screen.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        EngineHost.RegisterScene("Menu", Scenes.BuildMenu);
        EngineHost.RegisterScene("Empty", Scenes.BuildEmpty);
        EngineHost.RegisterScene("Game", Scenes.BuildGame);
        EngineHost.LoadFirst("Menu");

        // Filled by a background reader thread, so the frame loop below never blocks on the
        // console.
        var lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) lines.Add(line);
            // Marks the end of input, so the loop quits once the queue is drained.
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();

        while (!EngineHost.HasQuit)
        {
            string line;
            // With a zero timeout, a queued command runs before any frame, and a frame of 1/60 s
            // runs only when no command is waiting.
            if (lines.TryTake(out line, 0))
            {
                if (!Execute(line.Trim())) Console.WriteLine("> no such object or command: " + line);
            }
            else if (lines.IsCompleted) EngineHost.Quit();
            else EngineHost.Run(1f / 60);
        }
        return 0;
    }

    // One typed command; false where its object or the command is unknown.
    private static bool Execute(string line)
    {
        // Splits into at most three parts, so the third keeps its spaces: "type Name hello world"
        // gives the text "hello world".
        var parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines starting with # count as handled and are not echoed.
        if (parts.Length == 0 || parts[0].StartsWith("#")) return true;
        Console.WriteLine("> " + line);
        switch (parts[0])
        {
            case "click": return parts.Length > 1 && EngineHost.Click(parts[1]);
            case "press": return parts.Length > 2 && EngineHost.Press(parts[1], Number(parts[2]));
            case "type": return parts.Length > 1 && EngineHost.Type(parts[1], parts.Length > 2 ? parts[2] : "");
            case "key":
                KeyCode key;
                if (parts.Length < 2 || !Enum.TryParse(parts[1], true, out key)) return false;
                // A key alone is one press; with seconds, it is held down for that long, released,
                // and then Run is called with zero.
                if (parts.Length == 2) return EngineHost.PressKey(key);
                EngineHost.SetKey(key, true);
                EngineHost.Run(Number(parts[2]));
                EngineHost.SetKey(key, false);
                return EngineHost.Run(0) | true;
            case "touch":
                // Splits the whole line again and needs exactly three numbers after the word, else
                // returns false.
                var xyz = line.Split(' ').Skip(1).Select(Number).ToArray();
                return xyz.Length == 3 && EngineHost.Touch(xyz[0], xyz[1], xyz[2]);
            case "drag":
                var path = line.Split(' ').Skip(1).Select(Number).ToArray();
                return path.Length == 5 && EngineHost.Drag(path[0], path[1], path[2], path[3], path[4]);
            // Because | binds before &&, this is true whenever a number is given, whatever Run
            // returns; "wait 2" passes 2 to Run.
            case "wait": return parts.Length > 1 && EngineHost.Run(Number(parts[1])) | true;
            case "show":
                foreach (var label in NGUITools.FindActive<UILabel>())
                    Console.WriteLine("[" + label.name + "] " + label.text);
                return true;
            case "quit": Application.Quit(); return true;
        }
        return false;
    }

    /// <summary>
    /// Uses the invariant culture so "0.5" parses the same under any locale; text that is not a
    /// number throws FormatException.
    /// </summary>
    private static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }
}
