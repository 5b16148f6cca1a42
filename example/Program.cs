using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: loads "Logo", runs frames as the typed commands ask, and shows what a player
/// would see after each.
/// </summary>
public static class Program
{
    /// <summary>
    /// Seconds in one frame.
    /// </summary>
    public const float Frame = 0.02f;

    public static void Main(string[] args)
    {
        Scenes.Register();
        Engine.Start("Logo");

        if (Array.IndexOf(args, "--android") >= 0)
        {
            Application.platform = RuntimePlatform.Android;
        }

        Console.Write(Describe());

        // One command a line, until the input ends or the game quits
        string line;
        while (!Application.isQuitting && (line = Console.ReadLine()) != null)
        {
            try
            {
                Execute(line);
                Console.Write(Describe());
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("commands: wait SECONDS, axis Horizontal|Vertical VALUE, click X Y, touch X Y, press NAME");
            }
        }
    }

    /// <summary>
    /// Runs one command: wait, axis, click, touch or press.
    /// </summary>
    public static void Execute(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);

        switch (words[0])
        {
            case "wait":
                for (int frames = (int)MathF.Round(Number(words[1]) / Frame); frames > 0; --frames)
                {
                    Engine.Step(Frame);
                }
                break;
            case "axis":
                // Held until changed
                Input.SetAxis(words[1], Number(words[2]));
                break;
            case "click":
                Input.Click(Number(words[1]), Number(words[2]));
                Engine.Step(Frame);
                break;
            case "touch":
                Input.EndTouch(Number(words[1]), Number(words[2]));
                Engine.Step(Frame);
                break;
            case "press":
                Button button = Find<Button>(words[1]);

                if (button == null)
                {
                    Console.WriteLine("no button " + words[1]);
                    return;
                }

                button.Press();
                Engine.Step(Frame);
                break;
            default:
                throw new FormatException(command);
        }
    }

    /// <summary>
    /// The component T of the active object with the name, or null.
    /// </summary>
    public static T Find<T>(string name)
    {
        foreach (GameObject gameObject in Active())
        {
            T found = gameObject.GetComponent<T>();

            if (gameObject.name == name && found != null)
            {
                return found;
            }
        }

        return default;
    }

    /// <summary>
    /// The active objects of the scene.
    /// </summary>
    public static List<GameObject> Active()
    {
        List<GameObject> active = new List<GameObject>();

        foreach (GameObject gameObject in Engine.objects)
        {
            if (gameObject.activeInHierarchy)
            {
                active.Add(gameObject);
            }
        }

        return active;
    }

    /// <summary>
    /// What a player would see: the scene, texts, buttons, the player, enemies, bullets, the bomb's
    /// skill and the music.
    /// </summary>
    public static string Describe()
    {
        string shown = string.Format(CultureInfo.InvariantCulture, "scene {0} at {1:F2} s\n", Engine.sceneName, Engine.time);
        int enemies = 0, bullets = 0;
        bool skill = false, music = false;

        foreach (GameObject gameObject in Active())
        {
            Text text = gameObject.GetComponent<Text>();
            Button button = gameObject.GetComponent<Button>();

            if (text != null)
            {
                shown += "  text " + gameObject.name + ": " + text.text.Replace('\n', ' ') + "\n";
            }
            if (button != null)
            {
                shown += "  button " + gameObject.name + (button.interactable ? ": usable\n" : ": unusable\n");
            }
            if (gameObject.CompareTag("Player"))
            {
                shown += "  player at " + gameObject.transform.position + " facing " + gameObject.transform.forward + "\n";
            }

            enemies += gameObject.CompareTag("Enemy") ? 1 : 0;
            bullets += gameObject.GetComponent<BulletController>() != null ? 1 : 0;
            skill |= gameObject.GetComponent<Skill>() != null;
            music |= gameObject.GetComponent<AudioSource>()?.isPlaying == true;
        }

        return shown + "  enemies " + enemies + ", bullets " + bullets +
               (skill ? ", bomb skill shows" : ", bomb skill hidden") +
               (music ? ", music plays\n" : ", no music\n");
    }

    private static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }
}
