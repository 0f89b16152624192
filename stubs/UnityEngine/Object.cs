// Stand-in for the Unity engine (UnityEngine): its object model. Not Unity itself: only the members
// the game's scripts call, with GameObjects, components, the hierarchy, Instantiate and Destroy
// working as Unity runs them.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal bool destroyed;

        /// <summary>
        /// False when null or destroyed, as in Unity.
        /// </summary>
        public static implicit operator bool(Object obj)
        {
            return (object)obj != null && !obj.destroyed;
        }

        public static bool operator ==(Object x, Object y)
        {
            if (!x || !y)
            {
                return !x && !y;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null);
        }

        /// <summary>
        /// Clones the original's whole object tree; serialized fields (public or [SerializeField])
        /// are copied, and references into the tree, button handlers included, point at the copies.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(object)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, parent, map);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component)
                {
                    CopySerialized(pair.Key, pair.Value, map);
                }
            }
            Host.AwakeNew();
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.activeSelf = source.activeSelf;
            copy.transform.Reparent(parent);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component component in source.components)
            {
                if (!(component is Transform))
                {
                    Component clone = (Component)Activator.CreateInstance(component.GetType(), true);
                    copy.Attach(clone);
                    map[component] = clone;
                }
            }
            foreach (Transform child in source.transform.children)
            {
                CloneTree(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        static void CopySerialized(Object source, Object copy, Dictionary<Object, Object> map)
        {
            for (Type type = source.GetType(); type != typeof(Object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!field.IsPublic && !field.IsDefined(typeof(SerializeField)))
                    {
                        continue;
                    }
                    object value = field.GetValue(source);
                    if (value is Object reference && map.TryGetValue(reference, out Object inCopy))
                    {
                        value = inCopy;
                    }
                    else if (value is UnityEvent unityEvent)
                    {
                        value = unityEvent.Clone(map);
                    }
                    field.SetValue(copy, value);
                }
            }
        }

        /// <summary>
        /// Takes the object out of play at once; a GameObject takes its components and children.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject gameObject = obj as GameObject;
            if (gameObject)
            {
                // Unity defers Destroy until after the current Update loop; this stub takes the
                // object out of its parent's children and marks it destroyed at once.
                gameObject.transform.Siblings().Remove(gameObject.transform);
                MarkDestroyed(gameObject);
            }
            else
            {
                // A destroyed component stays in its GameObject's components list here, so
                // GetComponent still returns it even though it tests false; Unity removes it.
                obj.destroyed = true;
            }
        }

        static void MarkDestroyed(GameObject gameObject)
        {
            gameObject.destroyed = true;
            foreach (Component component in gameObject.components)
            {
                component.destroyed = true;
            }
            foreach (Transform child in gameObject.transform.children)
            {
                MarkDestroyed(child.gameObject);
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            // This stub gives every GameObject a RectTransform, whereas Unity gives a new
            // GameObject a plain Transform.
            this.Attach(new RectTransform());
            Host.roots.Add(this.transform);
        }

        public Transform transform
        {
            get { return (Transform)this.components[0]; }
        }

        public bool activeSelf { get; internal set; } = true;

        public bool activeInHierarchy
        {
            get
            {
                Transform parent = this.transform.parent;
                return this.activeSelf && !this.destroyed && (parent == null || parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            // Only Awake follows here; Unity also sends OnEnable or OnDisable when activity
            // changes.
            this.activeSelf = value;
            Host.AwakeNew();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            this.Attach(component);
            Host.AwakeNew();
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in this.components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            this.components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Host.behaviours.Add(behaviour);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return this.gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return this.gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get; private set; }

        public int childCount
        {
            get { return this.children.Count; }
        }

        public Transform GetChild(int index)
        {
            return this.children[index];
        }

        /// <summary>
        /// A direct child by name, or null.
        /// </summary>
        public Transform Find(string name)
        {
            // Only a direct child's exact name matches in this stub; Unity's Transform.Find also
            // takes a slash-separated path to reach deeper descendants.
            foreach (Transform child in this.children)
            {
                if (child.gameObject.name == name)
                {
                    return child;
                }
            }
            return null;
        }

        public void SetParent(Transform parent)
        {
            this.Reparent(parent);
            Host.AwakeNew();
        }

        public void SetAsLastSibling()
        {
            List<Transform> siblings = this.Siblings();
            siblings.Remove(this);
            siblings.Add(this);
        }

        internal void Reparent(Transform parent)
        {
            this.Siblings().Remove(this);
            this.parent = parent;
            this.Siblings().Add(this);
        }

        internal List<Transform> Siblings()
        {
            return this.parent == null ? Host.roots : this.parent.children;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition;
    }

    /// <summary>
    /// Awake, Start, Update and LateUpdate, private or public, are called by Host as Unity calls
    /// them.
    /// </summary>
    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;
    }
}
