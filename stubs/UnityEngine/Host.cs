// Stand-in for the Unity engine, not the engine: the frame loop that the host calls, with time,
// input and the scene loads it carries out.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        public const float step = 0.02f;

        /// <summary>
        /// One frame: Start for each script that has become active, then, unless time stands still,
        /// FixedUpdate and one physics step, then Update. A scene load asked for in it ends it, and
        /// the new scene's scripts start before the next frame.
        /// </summary>
        public static void Frame()
        {
            Run("Start");
            if (Time.timeScale > 0)
            {
                Run("FixedUpdate");
                Physics2D.Step(step * Time.timeScale);
            }
            Time.deltaTime = step * Time.timeScale;
            Run("Update");
            Input.released = false;
            SceneManager.Finish();
            Run("Start");
        }

        static void Run(string method)
        {
            foreach (MonoBehaviour script in GameObject.Live<MonoBehaviour>())
            {
                if (script.enabled && script.gameObject.activeInHierarchy && script.started != (method == "Start"))
                {
                    script.started = true;
                    script.Call(method);
                }
            }
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    /// <summary>
    /// The mouse button, as the host sets it.
    /// </summary>
    public static class Input
    {
        public static bool held;
        /// <summary>
        /// Released this frame; the frame clears it.
        /// </summary>
        public static bool released;

        public static bool GetMouseButton(int button)
        {
            return held;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return released;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// Kept in memory for the run; an unset key reads 0.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return values.GetValueOrDefault(key);
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public enum SystemLanguage { Russian, English, Unknown }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    /// <summary>
    /// The language and the connection start as the machine's; the host or a test may set them.
    /// </summary>
    public static class Application
    {
        public static SystemLanguage systemLanguage = Enum.TryParse(System.Globalization.CultureInfo.CurrentUICulture.Parent.EnglishName, out SystemLanguage language) ? language : SystemLanguage.Unknown;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string loadedLevelName;

        /// <summary>
        /// There is no browser here, so the address is printed.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("[open] " + url);
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return GameObject.Live<Camera>().FirstOrDefault(); }
        }
    }

    /// <summary>
    /// A blank placeholder: the art is not in the project.
    /// </summary>
    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// There is no sound device: Play and Stop print which clip starts or stops.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("[sound] " + clip.name + " plays");
        }

        public void Stop()
        {
            isPlaying = false;
            Console.WriteLine("[sound] " + clip.name + " stops");
        }
    }
}
