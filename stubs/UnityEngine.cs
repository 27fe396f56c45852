// Stand-in for the Unity engine: a plain replacement for the few engine members the scripts use, so
// that they build and run outside Unity. It keeps what the scripts read back and prints one line for
// each outward call. Nothing is rendered, opened or loaded for real. The host in example/ drives it.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        readonly List<KeyValuePair<float, string>> invokes = new List<KeyValuePair<float, string>>();

        public static void print(object message)
        {
            Console.WriteLine("Debug.Log: " + message);
        }

        /// <summary>
        /// Calls the method once time seconds of scaled time have passed (see RunDueInvokes).
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            invokes.Add(new KeyValuePair<float, string>(Time.time + time, methodName));
        }

        /// <summary>
        /// The engine's part: runs each Invoke whose time has come on the scaled clock Time.time.
        /// </summary>
        public void RunDueInvokes()
        {
            foreach (var call in invokes.FindAll(c => c.Key <= Time.time))
            {
                invokes.Remove(call);
                GetType().GetMethod(call.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Invoke(this, null);
            }
        }
    }

    public class GameObject
    {
        public string name, tag = "Untagged";
        /// <summary>
        /// Stands in for transform.parent.
        /// </summary>
        public GameObject parent;
        public bool activeSelf = true;

        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            this.parent = parent;
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (parent == null || parent.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }
    }

    public class Collider
    {
        public GameObject gameObject;
    }

    public class AudioSource
    {
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        /// <summary>
        /// The keys pressed down during this frame, set by the host.
        /// </summary>
        public static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// The saved ints, kept in memory only.
        /// </summary>
        public static readonly SortedDictionary<string, int> saved = new SortedDictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return saved.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            saved[key] = value;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Scaled seconds since the start, moved on by the host.
        /// </summary>
        public static float time;
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Console.WriteLine("Application.OpenURL: " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
        }
    }
}

namespace UnityEngine.UI
{
    public class Text
    {
        public string text = "";
        public bool enabled = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Console.WriteLine("SceneManager.LoadScene: build index " + sceneBuildIndex);
        }
    }
}
