// Stand-in for the Unity engine (UnityEngine): the calls a host makes of the engine. Unity has no
// such class; here it keeps the scene's roots and behaviours, loads the game, runs frames as Unity
// runs them, and feeds taps and clicks.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<Transform> roots = new List<Transform>();

        /// <summary>
        /// Every behaviour in the order it was created.
        /// </summary>
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

        /// <summary>
        /// Empties the scene and opens the PlayerPrefs file.
        /// </summary>
        public static void Reset(string playerPrefsFile)
        {
            roots.Clear();
            behaviours.Clear();
            PlayerPrefs.Open(playerPrefsFile);
        }

        public static void SetScreen(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        /// <summary>
        /// Runs the game's [RuntimeInitializeOnLoadMethod] methods, as Unity does at load.
        /// </summary>
        public static void LoadGame(Assembly game)
        {
            foreach (Type type in game.GetTypes())
            {
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (method.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute)))
                    {
                        method.Invoke(null, BindingFlags.DoNotWrapExceptions, null, null, null);
                    }
                }
            }
        }

        /// <summary>
        /// One frame: Start on behaviours that have not started, then Update, then LateUpdate, on
        /// the active ones in creation order.
        /// </summary>
        public static void RunFrame()
        {
            MonoBehaviour[] frame = behaviours.ToArray();
            foreach (MonoBehaviour behaviour in frame)
            {
                if (!behaviour.started && IsPlaying(behaviour))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in frame)
            {
                if (behaviour.started && IsPlaying(behaviour))
                {
                    Call(behaviour, "Update");
                }
            }
            foreach (MonoBehaviour behaviour in frame)
            {
                if (behaviour.started && IsPlaying(behaviour))
                {
                    Call(behaviour, "LateUpdate");
                }
            }
            behaviours.RemoveAll(behaviour => behaviour.destroyed);
        }

        /// <summary>
        /// One finger lifts at screen pixel (x, y), origin bottom-left, during one frame.
        /// </summary>
        public static void Tap(float x, float y)
        {
            Input.touches.Add(new Touch { phase = TouchPhase.Ended, position = new Vector2(x, y) });
            RunFrame();
            Input.touches.Clear();
        }

        /// <summary>
        /// Runs the button's handlers when it is active and interactable; says whether it did.
        /// </summary>
        public static bool Click(Button button)
        {
            if (!button || !button.gameObject.activeInHierarchy || !button.interactable)
            {
                return false;
            }
            button.onClick.Invoke();
            return true;
        }

        /// <summary>
        /// Awake on each behaviour that has just become active in the hierarchy for the first time.
        /// </summary>
        internal static void AwakeNew()
        {
            for (int i = 0; i < behaviours.Count; i++)
            {
                MonoBehaviour behaviour = behaviours[i];
                if (!behaviour.awoken && IsPlaying(behaviour))
                {
                    behaviour.awoken = true;
                    Call(behaviour, "Awake");
                }
            }
        }

        static bool IsPlaying(MonoBehaviour behaviour)
        {
            return behaviour && behaviour.gameObject.activeInHierarchy;
        }

        static void Call(MonoBehaviour behaviour, string message)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method != null)
            {
                method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
        }
    }
}
