using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays scenes of the build list through the example host; the engine stand-in is static, so one test at a time.</summary>
public abstract class Play : System.IDisposable
{
    /// <summary>Starts the game afresh at a scene: the game's own singletons are made anew, as on a new launch.</summary>
    protected static void Start(int level)
    {
        foreach (var type in new[] { typeof(ShowAds), typeof(GameManager), typeof(BgSoundScript) })
            type.GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Host.Start(level);
    }

    protected static void Run(params string[] lines)
    {
        foreach (var line in lines) Host.Run(line);
    }

    /// <summary>How many printed lines end with the text.</summary>
    protected static int Count(string text) => Engine.output.Count(l => l.EndsWith(text));

    /// <summary>The printed lines, without their times, in order.</summary>
    protected static string[] Lines() => Engine.output.Select(l => l.Substring(l.IndexOf(']') + 2)).ToArray();

    protected static void InOrder(params string[] texts)
    {
        var lines = Lines();
        int at = -1;
        foreach (var text in texts)
        {
            int next = System.Array.FindIndex(lines, at + 1, l => l == text);
            Assert.True(next > at, $"'{text}' not found after line {at}:\n" + string.Join("\n", lines));
            at = next;
        }
    }

    protected static Transform Of(string name) => GameObject.Find(name).transform;

    public void Dispose() => Assert.Empty(Engine.exceptions);
}
