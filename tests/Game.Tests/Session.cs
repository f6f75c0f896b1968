using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game as the start runs it: a fresh Start with in-memory PlayerPrefs (or a file), its output
/// kept for the test to read.
/// </summary>
public class Session
{
    public readonly List<string> Output = new List<string>();
    readonly Start start;

    public Session(string prefsFile = null)
    {
        UnityEngine.Random.Source = new System.Random(7);
        start = new Start(prefsFile, Output.Add);
    }

    /// <summary>Runs the commands, one a line, and returns what they printed; fails on an exception the engine logged.</summary>
    public List<string> Run(params string[] commands)
    {
        int from = Output.Count, errors = Engine.Errors.Count;
        foreach (var c in commands) start.Command(c);
        NoExceptionSince(errors);
        return Output.Skip(from).ToList();
    }

    static void NoExceptionSince(int errors)
    {
        var thrown = Engine.Errors.Skip(errors).Where(e => System.Text.RegularExpressions.Regex.IsMatch(e, @"^\w*Exception: ")).ToList();
        Assert.True(thrown.Count == 0, string.Join("\n", thrown));
    }

    /// <summary>The text shown at the end of a path, as `show` prints it.</summary>
    public string Shown(string path)
    {
        var line = Run("show").FirstOrDefault(l => l.StartsWith(path + ": ") || l.Contains("/" + path + ": "));
        return line == null ? null : line.Substring(line.IndexOf(": ") + 2);
    }

    /// <summary>Runs frames until the condition holds, for at most the given seconds.</summary>
    public bool Within(float seconds, System.Func<bool> condition)
    {
        int errors = Engine.Errors.Count;
        try
        {
            for (float t = 0; t < seconds; t += Engine.FrameTime)
            {
                if (condition()) return true;
                Engine.Frame();
            }
            return condition();
        }
        finally { NoExceptionSince(errors); }
    }

    public T Find<T>() where T : Object { return Object.FindObjectOfType<T>(); }
}
