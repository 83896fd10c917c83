/*
 * Gives each test a newly built scene that has run one 1/30-second frame. It also offers helpers
 * that feed host command lines, capture console output and look up shown objects and their texts.
 * The engine, time and PlayerPrefs are static, so tests run one at a time.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the host's scene for each test, runs its first frame and plays it with the host's commands.
/// </summary>
public abstract class GameTest {
    protected GameTest() {
        // Reset comes first so that no object, coroutine or pref from an earlier test survives.
        Engine.Reset();
        Scene.Build();
        Engine.Step(1f / 30f);
    }

    protected static PlayerAttribute Figures { get { return Player.self.attribute; } }

    protected static int Crystals { get { return PersistValues.self.CryStal; } }

    protected static void Run(params string[] lines) {
        foreach (string line in lines) {
            Program.Run(line);
        }
    }

    /// <summary>
    /// What the stand-ins print while the lines run.
    /// </summary>
    protected static string Output(params string[] lines) {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        // The console is restored in finally, even when a line throws.
        try {
            Run(lines);
        }
        finally {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    protected static void StartRun() {
        Run("send Manager ClickStart", "send Manager ClickPlay");
    }

    protected static GameObject Find(string name) { return GameObject.Find(name); }

    /// <summary>
    /// GameObject.Find sees only active objects, so a hidden object counts as not shown.
    /// </summary>
    protected static bool Shown(string name) { return GameObject.Find(name) != null; }

    protected static string Text(string name) { return Find(name).GetComponent<UILabel>().text; }

    protected static string Sprite(string name) { return Find(name).GetComponent<UISprite>().spriteName; }

    protected static void Near(Vector3 expected, Vector3 actual) {
        Assert.Equal(expected.x, actual.x, 0.01f);
        Assert.Equal(expected.y, actual.y, 0.01f);
        Assert.Equal(expected.z, actual.z, 0.01f);
    }
}
