// Stand-in for Unity's GameObject, written from what the game's scripts call: components,
// active state, tags, hierarchy through its transform, and lookups by name, path or tag that
// only see active objects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool persistent;
        internal bool asset;
        bool active = true;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            var t = new RectTransform();
            t.gameObject = this;
            components.Add(t);
            transform = t;
            all.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;

        public bool activeInHierarchy
        {
            get { return active && !destroyed && !asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal static List<GameObject> Live()
        {
            all.RemoveAll(g => g.destroyed);
            return all.ToList();
        }

        /// <summary>The components of type T on every active object, in creation order.</summary>
        internal static List<T> ActiveComponents<T>() where T : class
        {
            return Live().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToList();
        }

        public void SetActive(bool value)
        {
            if (value == active)
            {
                return;
            }
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy)
            {
                Engine.ActiveChanged(this, !was);
            }
        }

        internal void SetActiveQuietly(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            Engine.Added(c);
            return c;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
            {
                if (c is T t && !c.destroyed)
                {
                    return t;
                }
            }
            return null;
        }

        public T[] GetComponents<T>() where T : class
        {
            return components.Where(c => !c.destroyed).OfType<T>().ToArray();
        }

        public static GameObject Find(string name)
        {
            return Find(name, false);
        }

        internal static GameObject Find(string name, bool includeInactive)
        {
            string[] path = name.TrimStart('/').Split('/');
            foreach (GameObject go in Live())
            {
                if ((includeInactive ? !go.asset : go.activeInHierarchy) && Matches(go, path, name.StartsWith("/")))
                {
                    return go;
                }
            }
            return null;
        }

        static bool Matches(GameObject go, string[] path, bool fromRoot)
        {
            Transform t = go.transform;
            for (int i = path.Length - 1; i >= 0; i--)
            {
                if (t == null || t.gameObject.name != path[i])
                {
                    return false;
                }
                t = t.parent;
            }
            return !fromRoot || t == null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject FindWithTag(string tag)
        {
            return FindGameObjectWithTag(tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that no object uses gives an empty array here, and FindGameObjectWithTag then
            // gives null. Unity throws a UnityException when the tag is not defined in the
            // project's tag list.
            return Live().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
        }
    }
}
