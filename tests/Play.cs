/*
 * Gives each test class a fresh Game built on a named scene, a way to feed it command lines one by
 * one, and lookups of scene objects by name.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs a scene as the example does, through the same commands.</summary>
public abstract class Play
{
    Game game;

    /// <summary>
    /// Discards standard error, where the stub Debug writes its log lines.
    /// </summary>
    protected Play() => Console.SetError(TextWriter.Null);

    protected void Start(string scene = "Kitchen") => game = new Game(scene, TextWriter.Null);

    protected void Run(params string[] lines)
    {
        foreach (var line in lines) game.Do(line);
    }

    protected static string[] Swipe(int dx, int dy) => new[] { "mouse 500 500", "down Mouse0", $"mouse {500 + dx} {500 + dy}", "up Mouse0" };

    protected static GameObject Find(string name) => Engine.Scene().FirstOrDefault(g => g.name == name);
    protected static bool Shown(string name) => Find(name) != null;
    protected static string Text(string name) => Find(name).GetComponent<Text>().text;
}
