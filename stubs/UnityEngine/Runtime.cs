// Stand-in for Unity's application, screen, input, time and maths helpers.
// What a player would see or hear is printed on standard output, one line each.
using System;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android,
        WindowsWebPlayer
    }

    public static class Application
    {
        // The start sets the platform; the desktop player by default.
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

        public static bool isWebPlayer
        {
            get { return platform == RuntimePlatform.WindowsWebPlayer; }
        }

        // The level loads at the end of the frame; the first request of a frame stands.
        public static void LoadLevel(string name)
        {
            if (Engine.nextLevel == null)
            {
                Engine.nextLevel = name;
            }
        }

        public static void Quit()
        {
            Console.WriteLine("Quit");
            Engine.quit = true;
        }

        public static void CaptureScreenshot(string filename)
        {
            Console.WriteLine("CaptureScreenshot " + filename);
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }

        public static void ExternalEval(string script)
        {
            Console.WriteLine("ExternalEval " + script);
        }
    }

    public static class Screen
    {
        public static int width = 480;
        public static int height = 480;
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Ended
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        public static int touchCount;
        internal static Touch touch;

        public static Touch GetTouch(int index)
        {
            return touch;
        }
    }

    public static class Time
    {
        // A fixed frame time, under one second.
        public static float deltaTime = 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Random
    {
        static System.Random rng = new System.Random();

        public static float value
        {
            get { return (float)rng.NextDouble(); }
        }
    }
}
