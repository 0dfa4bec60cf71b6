using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one process-wide scene: tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the example's scene as a player would: typed commands, and what they print.
/// </summary>
public static class Host
{
    public const float FRAME = 1.0f / 30.0f;

    /// <summary>
    /// The level's scene, loaded and through its first frame (the game has started).
    /// </summary>
    public static Game_Manager Start()
    {
        Scene.Load();
        Player_Loop.Step(FRAME);
        return Game_Manager.Get_Instance();
    }

    /// <summary>
    /// Runs the commands, one a line, and returns what they printed.
    /// </summary>
    public static string Run(params string[] commands)
    {
        return Capture(() =>
        {
            foreach (string command in commands)
            {
                Program.Run(command);
            }
        });
    }

    public static string Capture(Action action)
    {
        TextWriter old = Console.Out;
        StringWriter writer = new StringWriter();
        Console.SetOut(writer);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(old);
        }
        return writer.ToString();
    }

    public static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<tk2dTextMesh>().text;
    }
}
