using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts a scene through the start program's own builders, and catches what the game logs.
/// </summary>
internal static class Play
{
    public static void Start(string scene)
    {
        Scenes.Register();
        Engine.Start(scene);
    }

    public static string Logged(Action run)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);

        try
        {
            run();
        }
        finally
        {
            Console.SetOut(console);
        }

        return log.ToString();
    }
}
