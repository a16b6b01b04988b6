// Stand-in for UnityEngine's Component, Behaviour, MonoBehaviour, Transform and coroutines: the plain
// part of the Unity host that the game's scripts call. Messages and coroutines are run by Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Component : Object
    {
        internal static readonly List<Component> all = new List<Component>();

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

        /// <summary>This object first, then its active children, depth first.</summary>
        public T GetComponentInChildren<T>() where T : Component
        {
            if (!gameObject.activeInHierarchy)
                return null;
            var own = GetComponent<T>();
            if (own != null)
                return own;
            return transform.children.Select(t => t.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value)
                    return;
                _enabled = value;
                var b = this as MonoBehaviour;
                if (b != null && b.awoken && gameObject.activeInHierarchy)
                    Host.Send(b, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Runs the routine at once up to its first yield.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine(routine, this);
            Host.coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopAllCoroutines()
        {
            foreach (var c in Host.coroutines.Where(c => c.owner == this))
                c.dead = true;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly IEnumerator routine;
        internal readonly MonoBehaviour owner;
        internal object wait;
        internal double until;
        internal int frame;
        internal bool done, dead;

        internal Coroutine(IEnumerator routine, MonoBehaviour owner)
        {
            this.routine = routine;
            this.owner = owner;
        }

        internal void Step()
        {
            try
            {
                if (!routine.MoveNext())
                {
                    done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                // Logged, and the coroutine ends; whoever waits on it is not resumed.
                dead = true;
                Debug.LogException(e);
                return;
            }
            wait = routine.Current;
            frame = Time.frameCount;
            var seconds = wait as WaitForSeconds;
            if (seconds != null)
                until = Time.now + seconds.seconds;
        }

        internal bool Ready(bool endOfFrame)
        {
            if (wait is WaitForEndOfFrame)
                return endOfFrame;
            if (endOfFrame)
                return false;
            if (wait is WaitForSeconds)
                return Time.now >= until - 1e-6;
            var child = wait as Coroutine;
            if (child != null)
                return child.done;
            var www = wait as WWW;
            if (www != null)
                return www.isDone;
            var operation = wait as AsyncOperation;
            if (operation != null)
                return operation.isDone;
            return Time.frameCount > frame;
        }
    }

    public class Transform : Component, IEnumerable
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Transform parent
        {
            get { return _parent; }
            set
            {
                var worldPosition = position;
                var worldRotation = rotation;
                if (_parent != null)
                    _parent.children.Remove(this);
                _parent = value;
                if (value != null)
                    value.children.Add(this);
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
            set { localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
            set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        /// <summary>A child by name, or by a path of names such as "A/B".</summary>
        public Transform Find(string name)
        {
            var t = this;
            foreach (var part in name.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null)
                    return null;
            }
            return t;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }

        public void LookAt(Transform target) { LookAt(target.position); }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }
}
