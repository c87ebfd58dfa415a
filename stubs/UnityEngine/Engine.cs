// A stand-in for the Unity engine: the frame loop, scenes, input and the engine's static services.
// Engine, SceneManager.Register and Input.Hold are the host's side: a host program builds the
// scenes and runs the frames, as the engine would.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> destroyed = new List<GameObject>();
        static bool live;

        internal static void Add(GameObject g)
        {
            if (live) objects.Add(g);
        }

        internal static void Wake(GameObject g)
        {
            if (!g.activeInHierarchy) return;
            foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>().Where(b => !b.awoken))
            {
                b.awoken = true;
                b.Call("Awake");
            }
            foreach (Transform child in g.transform.children.ToList()) Wake(child.gameObject);
        }

        static IEnumerable<MonoBehaviour> Running(GameObject g)
        {
            return g.activeInHierarchy ? g.GetComponents<MonoBehaviour>().Where(b => b.enabled) : new MonoBehaviour[0];
        }

        /// <summary>One frame: Start where due, Update, the physics step, the destroys, then a pending scene load.</summary>
        public static void Frame()
        {
            Time.frameCount++;
            for (int i = 0; i < objects.Count; i++)
            {
                foreach (MonoBehaviour b in Running(objects[i]).Where(b => !b.started))
                {
                    b.started = true;
                    b.Call("Start");
                }
            }
            foreach (GameObject g in objects.ToList())
            {
                foreach (MonoBehaviour b in Running(g).Where(b => b.started)) b.Call("Update");
            }
            foreach (Rigidbody2D body in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Rigidbody2D>())) body.Step();
            foreach (GameObject g in destroyed) Remove(g);
            destroyed.Clear();
            Input.EndFrame();
            if (SceneManager.pending != null) Load();
        }

        static void Remove(GameObject g)
        {
            objects.Remove(g);
            foreach (Transform child in g.transform.children.ToList()) Remove(child.gameObject);
            g.transform.parent = null;
        }

        static void Load()
        {
            string path = SceneManager.pending;
            SceneManager.pending = null;
            objects.Clear();
            live = true;
            SceneManager.activePath = path;
            SceneManager.loaders[path]();
            foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToList()) Wake(g);
        }
    }

    public static class Time
    {
        /// <summary>
        /// deltaTime stays 1/60 on every frame in this stub, while Unity measures it per frame.
        /// </summary>
        public static float deltaTime = 1f / 60f;
        public static float fixedDeltaTime = 0.02f;
        public static int frameCount;
    }

    public enum KeyCode { None, Space, A, D, P, Escape, LeftArrow, RightArrow, LeftShift, LeftControl }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>();
        static HashSet<KeyCode> down = new HashSet<KeyCode>();
        public static Vector2 mouseScrollDelta;

        /// <summary>The host holds exactly these keys from the next frame on; a key not held before goes down in that frame.</summary>
        public static void Hold(params KeyCode[] keys)
        {
            down = new HashSet<KeyCode>(keys.Except(held));
            held = new HashSet<KeyCode>(keys);
        }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool anyKeyDown => down.Count > 0;

        internal static void EndFrame()
        {
            down.Clear();
            mouseScrollDelta = Vector2.zero;
        }
    }

    public static class Screen
    {
        public static bool fullScreen;
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public static class Application
    {
        public static event Action quitting;
        /// <summary>
        /// Quit here only raises quitting and returns, and the program keeps running until its
        /// caller stops, while Unity's player shuts the application down.
        /// </summary>
        public static void Quit() { quitting?.Invoke(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string path;
        public GameObject[] GetRootGameObjects() { return Engine.objects.Where(g => g.transform.parent == null).ToArray(); }
    }

    public static class SceneManager
    {
        internal static Dictionary<string, Action> loaders = new Dictionary<string, Action>();
        internal static string pending;
        internal static string activePath;

        /// <summary>The host's loader for a scene path: it builds the scene's objects.</summary>
        public static void Register(string path, Action build) { loaders[path] = build; }
        public static void LoadScene(string path) { pending = path; }
        public static Scene GetActiveScene() { return new Scene { path = activePath }; }
    }
}
