using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Does the host's part for the tests: blank clips, clicks, and runs that keep what was heard.</summary>
static class Host
{
    public static AudioClip Clip(string name, float seconds = 1) => AudioClip.Create(name, (int)(44100 * seconds), 1, 44100, false);

    /// <summary>What the stand-in printed while the action ran.</summary>
    public static string Capture(Action action)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>The names of the clips heard while the engine ran for that long.</summary>
    public static List<string> Run(float seconds) => Heard(Capture(() => Engine.Run(seconds)));

    /// <summary>The names of the clips in lines "time name", in order.</summary>
    public static List<string> Heard(string output) =>
        output.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
            .Where(line => char.IsDigit(line[0]))
            .Select(line => line.Substring(line.IndexOf(' ') + 1))
            .ToList();

    /// <summary>A press and release of the mouse at world point (x, y).</summary>
    public static List<string> Click(float x, float y)
    {
        Engine.Mouse(x, y, true);
        List<string> heard = Run(0.06f);
        Engine.Mouse(x, y, false);
        heard.AddRange(Run(0.06f));
        return heard;
    }

    /// <summary>Picks up what is at (x, y), drags it to (toX, toY) and lets it go there.</summary>
    public static List<string> Drag(float x, float y, float toX, float toY)
    {
        Engine.Mouse(x, y, true);
        List<string> heard = Run(0.06f);
        Engine.Mouse(toX, toY, true);
        heard.AddRange(Run(0.06f));
        Engine.Mouse(toX, toY, false);
        heard.AddRange(Run(0.06f));
        return heard;
    }

    public static GameObject Box(string name, float x, float y)
    {
        var obj = new GameObject(name);
        obj.transform.position = new Vector3(x, y, 0);
        obj.AddComponent<BoxCollider2D>();
        return obj;
    }
}
