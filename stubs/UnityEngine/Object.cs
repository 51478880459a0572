// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour and
// MonoBehaviour. The engine is not rebuilt; this plain replacement only keeps a scene of objects
// and runs the scripts' life cycle, which Player drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        private string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // A destroyed object compares equal to null, as in the engine.
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b) { return !a || !b ? !a && !b : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return base.Equals(o); }
        public override int GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// Gives the bare name. Unity's Object.ToString appends the type in parentheses.
        /// </summary>
        public override string ToString() { return name; }

        /// <summary>
        /// Copies the whole hierarchy with each component's fields as a new active root. References
        /// into the copied hierarchy, and button listeners on its own components, point at the copy.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            bool loading = Player.loading;
            Player.loading = true;
            GameObject copy = original.CloneTree(map);
            copy.name = original.name + "(Clone)";
            foreach (var pair in map)
            {
                if (pair.Key is Transform || !(pair.Key is Component))
                    continue;
                // Every declared field is copied, private and non-serialized ones too. Unity's
                // Instantiate copies only serialized fields and leaves the rest at their defaults.
                for (Type t = pair.Key.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                    foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
                if (pair.Key is Behaviour)
                    ((Behaviour)pair.Value).enabledField = ((Behaviour)pair.Key).enabledField;
            }
            Player.loading = loading;
            Player.Refresh(copy);
            return copy;
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object copy;
            if (value is Object && map.TryGetValue((Object)value, out copy))
                return copy;
            if (value is UnityEvent)
                return ((UnityEvent)value).Rebind(map);
            IList list = value as IList;
            if (list == null)
                return value;
            IList result = value is Array ? Array.CreateInstance(value.GetType().GetElementType(), list.Count) : (IList)Activator.CreateInstance(value.GetType());
            for (int i = 0; i < list.Count; i++)
            {
                if (value is Array)
                    result[i] = Remap(list[i], map);
                else
                    result.Add(Remap(list[i], map));
            }
            return result;
        }

        /// <summary>
        /// Detaches the object at once; from then on it and its components compare equal to null.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            // Unity delays Destroy until after the current frame's Update loop. Here the object is
            // marked destroyed and detached straight away.
            foreach (GameObject go in Player.Tree(obj))
            {
                go.destroyed = true;
                foreach (Component c in go.components)
                    c.destroyed = true;
            }
            Player.Refresh(obj);
            obj.transform.Detach();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Player.Scene().Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<T>().FirstOrDefault();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;

        public Transform transform { get; private set; }
        /// <summary>
        /// Starts as null. A new Unity GameObject is tagged "Untagged".
        /// </summary>
        public string tag { get; set; }

        /// <summary>
        /// A new root of the scene; naming RectTransform among the components makes it a UI object.
        /// </summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = (Transform)Attach(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            foreach (Type t in components.Where(t => t != typeof(RectTransform)))
                Attach((Component)Activator.CreateInstance(t));
            Player.roots.Add(this);
            Player.Refresh(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
            Player.Refresh(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = (T)Attach(new T());
            Player.Refresh(this);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// A tag no object uses gives null here. Unity throws when asked for a tag that is not
        /// defined in its tag list.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Player.Scene().FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
        }

        private Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        internal GameObject CloneTree(Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(name, transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            copy.tag = tag;
            copy.active = active;
            copy.transform.CopyLocal(transform);
            map[this] = copy;
            map[transform] = copy.transform;
            foreach (Component c in components.Where(c => !(c is Transform)))
                map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType()));
            foreach (Transform child in transform.children)
                child.gameObject.CloneTree(map).transform.SetParent(copy.transform, false);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return Player.Tree(gameObject).Where(go => includeInactive || go.activeInHierarchy).SelectMany(go => go.components).OfType<T>().ToArray();
        }
    }

    public class Behaviour : Component
    {
        internal bool enabledField = true, awoken, live, started;

        public bool enabled
        {
            get { return enabledField; }
            set { enabledField = value; Player.Refresh(gameObject); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the routine to its first yield at once; Player resumes it after that.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Player.Run(this, routine);
        }

        public void StopAllCoroutines()
        {
            Player.routines.RemoveAll(r => r.owner == this);
        }
    }
}
