// Stand-in for the Unity engine, which no registry serves: only the members that the game's scripts
// call, each doing the plain thing. The device and renderer parts do not: Handheld.PlayFullScreenMovie
// and Application.OpenURL only print what they would do, and GUI.Label only lists what it draws.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        private bool destroyed;
        public string name { get; set; }

        // Marks the object at once: the player shows it no more and sends it no more messages, while
        // code that holds it can still reach it, as it can until Unity's frame ends.
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
        }

        // As in Unity, a destroyed object tests false.
        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj.destroyed;
        }
    }

    public class GameObject : Object
    {
        public bool active = true;
        public readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            this.transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(string type)
        {
            return components.FirstOrDefault(c => c.GetType().Name == type);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public GUIText guiText => GetComponent<GUIText>();

        // The old Unity shorthand for its GameObject's active flag.
        public bool active
        {
            get => gameObject.active;
            set => gameObject.active = value;
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
    }

    public class GUIText : Component
    {
        public string text { get; set; }
    }

    public class GUITexture : Component
    {
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject { get; }

        public Collision(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color black => new Color { a = 1 };
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    // Kept by key; Save writes them to a plain text file in the working directory, read back at first
    // use, so they last from one start of the game to the next as they do on a phone.
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.txt";
        private static Dictionary<string, int> values;

        private static Dictionary<string, int> Values => values ??= File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(line => line.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }

        public static void Save()
        {
            File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public enum FullScreenMovieControlMode
    {
        CancelOnInput
    }

    public static class Handheld
    {
        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
        {
            Console.WriteLine("[movie player] " + path + " full screen, " + controlMode);
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Console.WriteLine("[open URL] " + url);
        }
    }

    public static class GUI
    {
        // Set by the player for its GUI pass, the OnGUI calls; outside it, GUI calls throw, as Unity's do.
        public static List<string> drawn;

        public static void Label(Rect position, Texture image)
        {
            if (drawn == null)
                throw new ArgumentException("You can only call GUI functions from inside OnGUI.");
            drawn.Add("label [" + image.name + "] at " + position.x + "," + position.y);
        }
    }
}
