// The start, a stand-in for the player: it loads scene_replay, the first scene, and reads one
// command a line from standard input until it ends or the game quits:
//   click X Y   one frame with a press at X, Y (origin top left)
//   wait N      N frames with no press
//   show        what is on the screen
using System;
using System.Globalization;
using UnityEngine;

public class Player
{
    public static void Main(string[] args)
    {
        // Another RuntimePlatform name, e.g. Android or WindowsWebPlayer, plays on that platform.
        if (args.Length > 0)
        {
            Application.platform = Enum.Parse<RuntimePlatform>(args[0]);
        }
        Engine.scripts = typeof(scene_replay).Assembly;
        Engine.Load("scene_replay");
        Engine.Frame(false, 0, 0);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 3 && words[0] == "click")
            {
                Engine.Frame(true, float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
            }
            else if (words.Length == 2 && words[0] == "wait")
            {
                for (int i = 0; i < int.Parse(words[1]) && !Engine.quit; i++)
                {
                    Engine.Frame(false, 0, 0);
                }
            }
            else if (words.Length == 1 && words[0] == "show")
            {
                Show();
            }
            else if (words.Length > 0)
            {
                Console.WriteLine("commands: click X Y, wait N, show");
            }
        }
    }

    // Prints each GUITexture and GUIText of the scene, then what the last Repaint drew.
    static void Show()
    {
        foreach (GameObject go in Engine.scene)
        {
            foreach (Component c in go.components)
            {
                GUITexture tex = c as GUITexture;
                if (tex != null)
                {
                    Console.WriteLine("GUITexture " + go.name + ": " + (tex.texture == null ? "none" : tex.texture.name) + " " + Engine.Text(tex.pixelInset) + " color " + Engine.Text(tex.color));
                }
                GUIText text = c as GUIText;
                if (text != null)
                {
                    Console.WriteLine("GUIText " + go.name + ": \"" + text.text.Replace("\n", "\\n") + "\" " + Engine.Text(text.pixelOffset) + " color " + Engine.Text(text.material.color));
                }
            }
        }
        foreach (string line in Engine.drawn)
        {
            Console.WriteLine(line);
        }
    }
}
