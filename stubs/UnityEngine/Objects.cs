// Stand-in for Unity's object model: objects, game objects, components and assets.
// Only the members that the scripts in src/ call are here; the frames that drive them are in Engine.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Clones a game object as "name(Clone)" with copies of its components.
        public static Object Instantiate(Object original)
        {
            GameObject source = (GameObject)original;
            GameObject clone = new GameObject(source.name + "(Clone)");
            foreach (Component c in source.components)
            {
                Component copy = (Component)c.MemberwiseClone();
                copy.gameObject = clone;
                clone.components.Add(copy);
            }
            return clone;
        }

        // A destroyed game object leaves the scene and gets no more messages.
        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go != null)
            {
                go.live = false;
                Engine.scene.Remove(go);
            }
        }
    }

    public class GameObject : Object
    {
        public List<Component> components = new List<Component>();
        public bool live = true;

        public GameObject(string name)
        {
            this.name = name;
            Engine.scene.Add(this);
        }

        // The scene files are not here, so an object that the scene would hold is made on first use.
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.scene)
            {
                if (go.name == name)
                {
                    return go;
                }
            }
            return new GameObject(name);
        }

        // Returns the component of that type, adding one (with Awake) where there is none.
        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            Component added = (Component)Activator.CreateInstance(type);
            added.gameObject = this;
            // As the inspector would, give each empty public clip a blank clip named after the field.
            foreach (FieldInfo f in type.GetFields())
            {
                if (f.FieldType == typeof(AudioClip) && f.GetValue(added) == null)
                {
                    AudioClip clip = new AudioClip();
                    clip.name = f.Name;
                    f.SetValue(added, clip);
                }
            }
            components.Add(added);
            Engine.Send(added, "Awake");
            return added;
        }

        public Transform transform
        {
            get { return (Transform)GetComponent(typeof(Transform)); }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public AudioSource audio
        {
            get { return (AudioSource)GetComponent(typeof(AudioSource)); }
        }

        public Component GetComponent(Type type)
        {
            return gameObject.GetComponent(type);
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class Texture : Object
    {
    }

    public class AudioClip : Object
    {
    }

    // No sound device: each Play and Stop is printed with its clip's name.
    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play()
        {
            Console.WriteLine("play " + (clip == null ? "none" : clip.name));
        }

        public void Stop()
        {
            Console.WriteLine("stop " + (clip == null ? "none" : clip.name));
        }
    }

    public class GUITexture : Component
    {
        public Texture texture;
        // Unity's default tint is grey at half alpha.
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;
    }

    public class GUIText : Component
    {
        public string text = "";
        public Material material = new Material();
        public Vector2 pixelOffset;
        public int fontSize;
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public static class Resources
    {
        // Loads Resources/<path>.png beside the program as a texture named after the path, or null.
        public static Object Load(string path)
        {
            if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")))
            {
                return null;
            }
            Texture texture = new Texture();
            texture.name = path;
            return texture;
        }
    }
}
