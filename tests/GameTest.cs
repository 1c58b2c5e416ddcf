using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep static state and write SaveData/ in the working folder: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the scripts as the start does, each test in a fresh temporary folder, and keeps what they print.
public class GameTest : IDisposable
{
    readonly string home = Directory.GetCurrentDirectory();
    readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter output = new StringWriter();

    public GameTest()
    {
        Directory.CreateDirectory(folder);
        Directory.SetCurrentDirectory(folder);
        Console.SetOut(output);
        Application.platform = RuntimePlatform.LinuxPlayer;
        Engine.scripts = typeof(scene_replay).Assembly;
        Engine.quit = false;
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.SetCurrentDirectory(home);
        Directory.Delete(folder, true);
    }

    protected static T Script<T>() where T : Component
    {
        return (T)GameObject.Find(typeof(T).Name).GetComponent(typeof(T));
    }

    // The object of the scene's script comes first in the scene.
    protected static string Scene()
    {
        return Engine.scene[0].name;
    }

    protected static string Text(string name)
    {
        return ((GUIText)GameObject.Find(name).GetComponent(typeof(GUIText))).text;
    }

    protected static void Click(float x, float y)
    {
        Engine.Frame(true, x, y);
    }

    protected static void Wait(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(false, 0, 0);
        }
    }

    // The middle of a board cell (row 0 at the bottom), as OnGUI sees the mouse.
    protected static void ClickCell(int cell)
    {
        Click(112 + cell % 3 * 128, 368 - cell / 3 * 128);
    }

    protected static int[] Board()
    {
        int[] cells = new int[9];
        for (int i = 0; i < 9; i++)
        {
            cells[i] = Convert.ToInt32(scene_main.g_Panels[i]);
        }
        return cells;
    }

    protected static void SetBoard(params int[] cells)
    {
        for (int i = 0; i < 9; i++)
        {
            scene_main.g_Panels[i] = cells[i];
        }
    }

    protected static void SaveFlags(params int[] pictures)
    {
        byte[] data = new byte[500];
        foreach (int p in pictures)
        {
            data[p] = 1;
        }
        Directory.CreateDirectory("SaveData");
        File.WriteAllBytes("SaveData/Data.dat", data);
    }
}
