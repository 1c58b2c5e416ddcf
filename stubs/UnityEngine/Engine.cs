// Stand-in for the Unity engine's player loop: it loads the scenes, runs the frames and hands
// presses to the scripts. No renderer, window or sound device is here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        // The assembly that holds the scene scripts, handed in by the start.
        public static Assembly scripts;
        // The live objects of the current scene.
        public static List<GameObject> scene = new List<GameObject>();
        public static string nextLevel;
        public static bool quit;
        // What the last Repaint drew, one line each.
        public static List<string> drawn = new List<string>();
        static List<string> drawing;
        static bool touching;

        // Loads the level now: the old scene goes, and an object named after the level gets the
        // script of that name. A level that its Awake asks for follows at once.
        public static void Load(string level)
        {
            nextLevel = level;
            while (nextLevel != null)
            {
                string name = nextLevel;
                nextLevel = null;
                Type type = scripts.GetType(name);
                if (type == null || !typeof(MonoBehaviour).IsAssignableFrom(type))
                {
                    Console.WriteLine("Level '" + name + "' couldn't be loaded");
                    return;
                }
                foreach (GameObject go in scene.ToArray())
                {
                    Object.Destroy(go);
                }
                drawn = new List<string>();
                Console.WriteLine("scene " + name);
                new GameObject(name).GetComponent(type);
            }
        }

        // One frame, with a press at x, y (origin top left) where press is true.
        public static void Frame(bool press, float x, float y)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                // A touch begins in the press's frame and ends in the next, origin at the bottom.
                if (press && touching)
                {
                    Frame(false, 0, 0);
                }
                Input.touchCount = (press || touching) ? 1 : 0;
                Input.touch.phase = press ? TouchPhase.Began : TouchPhase.Ended;
                if (press)
                {
                    Input.touch.position = new Vector2 { x = x, y = Screen.height - y };
                }
                touching = press;
            }
            foreach (Component c in Live())
            {
                Send(c, "Update");
            }
            Gui(EventType.Layout, x, y);
            if (press)
            {
                Gui(EventType.MouseDown, x, y);
                foreach (Component c in Live())
                {
                    Send(c, "OnMouseDown");
                }
            }
            drawing = new List<string>();
            Gui(EventType.Repaint, x, y);
            drawn = drawing;
            drawing = null;
            if (nextLevel != null)
            {
                Load(nextLevel);
            }
        }

        static void Gui(EventType type, float x, float y)
        {
            Event.current = new Event { type = type, isMouse = type == EventType.MouseDown, mousePosition = new Vector2 { x = x, y = y } };
            foreach (Component c in Live())
            {
                Send(c, "OnGUI");
            }
        }

        // The components of the objects that are live when a pass starts.
        static List<Component> Live()
        {
            List<Component> all = new List<Component>();
            foreach (GameObject go in scene)
            {
                all.AddRange(go.components);
            }
            return all;
        }

        // Calls a script's message method, where it has one and its object is still live.
        internal static void Send(Component c, string message)
        {
            MethodInfo method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (!(c is MonoBehaviour) || method == null || !c.gameObject.live)
            {
                return;
            }
            try
            {
                method.Invoke(c, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static void Draw(string line)
        {
            if (drawing != null)
            {
                drawing.Add(line);
            }
        }

        public static string Text(Rect r)
        {
            return "(" + Number(r.x) + ", " + Number(r.y) + ", " + Number(r.width) + ", " + Number(r.height) + ")";
        }

        public static string Text(Vector2 v)
        {
            return "(" + Number(v.x) + ", " + Number(v.y) + ")";
        }

        public static string Text(Color c)
        {
            return "(" + Number(c.r) + ", " + Number(c.g) + ", " + Number(c.b) + ", " + Number(c.a) + ")";
        }

        static string Number(float f)
        {
            return f.ToString("0.##", CultureInfo.InvariantCulture);
        }
    }
}
