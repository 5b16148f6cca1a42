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

    public static string Logged(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);

        try
        {
            foreach (string command in commands)
            {
                Program.Execute(command);
            }
        }
        finally
        {
            Console.SetOut(console);
        }

        return log.ToString();
    }
}
