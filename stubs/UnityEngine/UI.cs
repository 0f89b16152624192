// Stand-in for the Unity engine's UI (UnityEngine.UI), its events (UnityEngine.Events) and scenes
// (UnityEngine.SceneManagement). Only the members the game's scripts and the host use; nothing is
// drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            this.calls.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in this.calls.ToArray())
            {
                call();
            }
        }

        /// <summary>
        /// For Instantiate: handlers bound to an object of the cloned tree are bound to its copy.
        /// </summary>
        internal UnityEvent Clone(Dictionary<Object, Object> map)
        {
            UnityEvent copy = (UnityEvent)Activator.CreateInstance(this.GetType());
            foreach (UnityAction call in this.calls)
            {
                if (call.Target is Object target && map.TryGetValue(target, out Object inCopy))
                {
                    copy.calls.Add((UnityAction)Delegate.CreateDelegate(typeof(UnityAction), inCopy, call.Method));
                }
                else
                {
                    copy.calls.Add(call);
                }
            }
            return copy;
        }
    }
}

namespace UnityEngine.UI
{
    public sealed class Text : Component
    {
        public string text;
        public Color color = new Color(0, 0, 0, 1);
    }

    public sealed class Image : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    /// <summary>
    /// Host.Click runs the handlers of an active, interactable button.
    /// </summary>
    public sealed class Button : Component
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>
        /// The Image on the button's object.
        /// </summary>
        public Image image
        {
            get { return this.GetComponent<Image>(); }
        }

        public class ButtonClickedEvent : UnityEvent
        {
        }
    }

    public sealed class ScrollRect : Component
    {
        public RectTransform content;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public GameObject[] GetRootGameObjects()
        {
            return Host.roots.ConvertAll(root => root.gameObject).ToArray();
        }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene();
        }
    }
}
