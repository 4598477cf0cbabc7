// Stand-in for the Unity engine, written from the game's calls: the frame, scene loading, time, input and console.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine.SceneManagement
{
    /// <summary>The scenes that Play builds and the frame that it drives.</summary>
    public static class SceneManager
    {
        /// <summary>What builds each scene, by its number.</summary>
        public static readonly List<Action> scenes = new List<Action>();
        /// <summary>The objects there are, in the order made.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static int? asked;
        static readonly List<(MonoBehaviour owner, double due, Func<IEnumerator> go)> waits = new List<(MonoBehaviour, double, Func<IEnumerator>)>();
        static long frames;

        static double now => frames * (double)Time.deltaTime;

        /// <summary>A fresh start: no objects, nothing waiting, no time gone.</summary>
        public static void Reset()
        {
            objects.Clear();
            doomed.Clear();
            waits.Clear();
            asked = null;
            frames = 0;
            Input.Hold();
        }

        /// <summary>Opens the scene now: every object whose root was not kept goes, and the scene's are built.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (GameObject g in objects.Where(g => !Root(g).kept).ToList())
                if (g) Object.DestroyImmediate(g);
            waits.RemoveAll(w => !w.owner);
            Application.loadedLevel = sceneBuildIndex;
            scenes[sceneBuildIndex]();
        }

        static GameObject Root(GameObject g) => g.transform.parent == null ? g : Root(g.transform.parent.gameObject);

        internal static void Wait(MonoBehaviour owner, float seconds, Func<IEnumerator> go) => waits.Add((owner, now + seconds, go));

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine != null && routine.MoveNext())
                Wait(owner, (routine.Current as WaitForSeconds)?.seconds ?? 0, () => routine);
        }

        /// <summary>One frame of Time.deltaTime.</summary>
        public static void Frame()
        {
            frames++;
            foreach (MonoBehaviour b in Scripts().Where(b => !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (MonoBehaviour b in Scripts().Where(b => b.started)) b.Call("FixedUpdate");
            Simulation.Step(objects.Where(g => g.activeInHierarchy).ToList());
            foreach (MonoBehaviour b in Scripts().Where(b => b.started)) b.Call("Update");
            foreach (var w in waits.Where(w => w.due <= now + 1e-6).ToList())
            {
                waits.Remove(w);
                if (w.owner) Resume(w.owner, w.go());
            }
            foreach (GameObject g in doomed)
                if (g) Object.DestroyImmediate(g);
            doomed.Clear();
            if (asked is int level)
            {
                asked = null;
                LoadScene(level);
            }
            Input.down.Clear();
        }

        static List<MonoBehaviour> Scripts() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
    }
}

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>How many scenes the build holds; Play sets it.</summary>
        public static int levelCount;

        public static int loadedLevel { get; internal set; }

        /// <summary>Opens the scene at the end of the frame.</summary>
        public static void LoadLevel(int index) => SceneManager.asked = index;
    }

    public static class Time
    {
        public static float deltaTime => 0.02f;
    }

    public enum KeyCode { Space, Joystick1Button2 }

    public static class Input
    {
        static HashSet<string> held = new HashSet<string>();
        internal static HashSet<string> down = new HashSet<string>();

        /// <summary>Play: these keys, by name, are held from the next frame on, and down in that frame.</summary>
        public static void Hold(params string[] keys)
        {
            held = new HashSet<string>(keys);
            down = new HashSet<string>(keys);
        }

        public static bool anyKeyDown => down.Count > 0;

        public static bool GetKeyDown(KeyCode key) => down.Contains(key.ToString());

        public static bool GetButton(string buttonName) => held.Contains(buttonName);

        public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);

        public static float GetAxis(string axisName) =>
            axisName == "Horizontal" ? (held.Contains("Right") ? 1 : 0) - (held.Contains("Left") ? 1 : 0) : 0;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        public static int Range(int min, int max) => source.Next(min, max);
    }

    /// <summary>The engine's console is standard error.</summary>
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    /// <summary>Stand-in for Standard Assets' cross-platform input: it answers as the engine's Input does.</summary>
    public static class CrossPlatformInputManager
    {
        public static bool GetButtonDown(string name) => UnityEngine.Input.GetButtonDown(name);
    }
}
