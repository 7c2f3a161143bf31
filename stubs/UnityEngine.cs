// Stand-in for the Unity engine: only the members that the game's scripts and the host call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public static implicit operator bool(Object o) => o != null;
        public static Object FindObjectOfType(Type type) => GameObject.All.SelectMany(g => g.parts).FirstOrDefault(type.IsInstanceOfType);
        /// <summary>
        /// Only GameObjects leave the list, and at once; Unity also destroys components and does so
        /// at the end of the frame.
        /// </summary>
        public static void Destroy(Object o) => GameObject.All.Remove(o as GameObject);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { public bool enabled = true; }
    public class MonoBehaviour : Behaviour { }
    public class Transform : Component { }
    public class Texture2D : Object { }
    public class GUISkin : Object { }

    public class GameObject : Object
    {
        public static List<GameObject> All = new();
        internal List<Component> parts = new();
        public string name;
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            All.Add(this);
        }

        public static GameObject Find(string name) => All.FirstOrDefault(g => g.activeSelf && g.name == name);
        public T GetComponent<T>() => parts.OfType<T>().FirstOrDefault();
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            parts.Add(c);
            return c;
        }

        public void SendMessage(string method)
        {
            foreach (Component c in parts.ToArray())
                c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, null);
        }
    }

    public class Animator : Behaviour
    {
        public string played;
        public void Play(string state) => played = state;
    }

    public static class GUI { public static GUISkin skin; }
    public enum KeyCode { Escape }

    public static class Input
    {
        public static KeyCode? pressed;
        public static bool GetKeyDown(KeyCode key) => pressed == key;
    }

    public static class Mathf { public static float Floor(float f) => (float)Math.Floor(f); }
    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory for this process only, unlike Unity, which keeps them between runs.
        /// </summary>
        static Dictionary<string, int> saved = new();
        public static int GetInt(string key) => saved.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => saved[key] = value;
    }

    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// A fixed timeScale/32 per frame, unlike Unity, which measures real frame time.
        /// </summary>
        public static float deltaTime => timeScale / 32;
    }

    public static class Application
    {
        public static string loadedLevel;
        public static void LoadLevel(string name) => loadedLevel = name;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text; }
}
