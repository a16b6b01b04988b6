// Stand-in for UnityEngine's Object and GameObject. Unity is the host and is not rebuilt: this is the
// plain part of it that the game's scripts call, doing what Unity does for them so that they run.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // A destroyed object equals null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        public override bool Equals(object o) { return ReferenceEquals(this, o); }

        public override int GetHashCode() { return base.GetHashCode(); }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static Object Instantiate(Object original) { return GameObject.Clone((GameObject)original, null, null); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return GameObject.Clone((GameObject)original, position, rotation);
        }

        public static void Destroy(Object obj)
        {
            var go = obj as GameObject;
            if (go != null)
            {
                go.transform.parent = null;
                go.DestroyTree();
                return;
            }
            obj.destroyed = true;
            var c = obj as Component;
            if (c != null)
            {
                c.gameObject.components.Remove(c);
                Component.all.Remove(c);
            }
        }

        public static void DontDestroyOnLoad(Object target) { }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Component.all.Where(c => !c.destroyed && c.gameObject.activeInHierarchy).OfType<T>().ToArray();
        }

        internal Object ShallowCopy() { return (Object)MemberwiseClone(); }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            AddComponent<Transform>();
        }

        public GameObject() : this("New Game Object") { }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            var tree = Tree().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            var was = tree.Select(b => b.gameObject.activeInHierarchy).ToList();
            active = value;
            for (var i = 0; i < tree.Count; i++)
            {
                if (tree[i].gameObject.activeInHierarchy == was[i])
                    continue;
                if (was[i])
                {
                    if (tree[i].awoken && tree[i].enabled)
                        Host.Send(tree[i], "OnDisable");
                }
                else if (!Host.loading)
                    Host.Wake(tree[i]);
            }
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            Component.all.Add(c);
            var b = c as MonoBehaviour;
            if (b != null && !Host.loading && activeInHierarchy)
                Host.Wake(b);
            return c;
        }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        public void SendMessage(string methodName, object value = null)
        {
            var received = false;
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
                received |= Host.Send(b, methodName, value);
            if (!received)
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name + "!");
        }

        /// <summary>Finds an active object by name, or by a path of names such as "A/B/C".</summary>
        public static GameObject Find(string name)
        {
            var parts = name.Trim('/').Split(new[] { '/' }, 2);
            foreach (var go in all.ToList())
            {
                if (go.name != parts[0] || !go.activeInHierarchy)
                    continue;
                var found = parts.Length == 1 ? go.transform : go.transform.Find(parts[1]);
                if (found != null && found.gameObject.activeInHierarchy)
                    return found.gameObject;
            }
            return null;
        }

        internal IEnumerable<GameObject> Tree()
        {
            return new[] { this }.Concat(transform.children.ToList().SelectMany(t => t.gameObject.Tree()));
        }

        internal void DestroyTree()
        {
            foreach (var go in Tree().ToList())
            {
                go.destroyed = true;
                all.Remove(go);
                foreach (var c in go.components)
                {
                    var b = c as MonoBehaviour;
                    if (b != null && b.awoken)
                        Host.Send(b, "OnDestroy");
                    c.destroyed = true;
                    Component.all.Remove(c);
                }
            }
        }

        // Instantiate: a deep copy whose references into the original's hierarchy point at the copy.
        internal static GameObject Clone(GameObject original, Vector3? position, Quaternion? rotation)
        {
            var map = new Dictionary<Object, Object>();
            var loading = Host.loading;
            Host.loading = true;
            var clone = Copy(original, null, map);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position ?? original.transform.position;
            clone.transform.rotation = rotation ?? original.transform.rotation;
            foreach (var c in map.Values.OfType<Component>())
                for (var t = c.GetType(); t != null; t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        Object value;
                        var from = f.GetValue(c) as Object;
                        if (from is not null && map.TryGetValue(from, out value))
                            f.SetValue(c, value);
                    }
            Host.loading = loading;
            foreach (var b in map.Values.OfType<MonoBehaviour>().ToList())
                if (!loading && b.gameObject.activeInHierarchy)
                    Host.Wake(b);
            return clone;
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.parent = parent;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            foreach (var c in source.components.Skip(1))
            {
                var copy = (Component)c.ShallowCopy();
                copy.gameObject = go;
                var b = copy as MonoBehaviour;
                if (b != null)
                    b.awoken = b.started = false;
                go.components.Add(copy);
                Component.all.Add(copy);
                map[c] = copy;
            }
            foreach (var child in source.transform.children.ToList())
                Copy(child.gameObject, go.transform, map);
            return go;
        }
    }
}
