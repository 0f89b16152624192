// Stand-in for the Unity engine (UnityEngine): screen, touch input, PlayerPrefs, Resources, sound,
// log, attributes and the few components the game's scripts use. Only the members they call; there
// is no sound device, renderer or phone here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RuntimeInitializeOnLoadMethodAttribute : Attribute
    {
    }

    /// <summary>
    /// Set by the host.
    /// </summary>
    public static class Screen
    {
        public static int width { get; internal set; }
        public static int height { get; internal set; }
    }

    public enum TouchPhase
    {
        Ended,
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>
    /// Touches are fed by the host for one frame.
    /// </summary>
    public static class Input
    {
        internal static readonly List<Touch> touches = new List<Touch>();

        public static int touchCount
        {
            get { return touches.Count; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }
    }

    /// <summary>
    /// Ints kept in the file the host opens (Host.Reset), one "key=value" a line, written on every
    /// change, so they survive a restart.
    /// </summary>
    public static class PlayerPrefs
    {
        static string file;
        static Dictionary<string, int> values;

        internal static void Open(string path)
        {
            file = path;
            values = null;
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
        }

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (File.Exists(file))
                    {
                        foreach (string line in File.ReadAllLines(file))
                        {
                            int split = line.LastIndexOf('=');
                            if (split > 0)
                            {
                                values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
                            }
                        }
                    }
                }
                return values;
            }
        }
    }

    public sealed class Sprite : Object
    {
    }

    public sealed class AudioClip : Object
    {
    }

    /// <summary>
    /// Assets are the files under Resources/ beside the program, found by their path without
    /// extension.
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// A Sprite or AudioClip named as the file, or null where there is none.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string name = Path.GetFileName(path);
            if (!Directory.Exists(folder) || Directory.GetFiles(folder, name + ".*").Length == 0)
            {
                return null;
            }
            Object asset = (Object)Activator.CreateInstance(systemTypeInstance);
            asset.name = name;
            return asset;
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }
    }

    /// <summary>
    /// Plays a clip (isPlaying) until stopped; nothing is heard.
    /// </summary>
    public sealed class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            this.isPlaying = this.clip != null;
        }

        public void Stop()
        {
            this.isPlaying = false;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }
    }

    public sealed class Canvas : Component
    {
    }

    public sealed class LineRenderer : Component
    {
        Vector3[] positions = new Vector3[0];

        public int positionCount
        {
            get { return this.positions.Length; }
            set { Array.Resize(ref this.positions, value); }
        }

        public void SetPosition(int index, Vector3 position)
        {
            this.positions[index] = position;
        }
    }
}
