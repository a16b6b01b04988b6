// Not part of Unity: the little that a host program needs to do Unity's part for the game. It builds
// and clears a scene, runs frames of 1/60 s in Unity's order of messages and sets what is pressed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 1f / 60;

        internal static bool loading;
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> Methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// Components added while build runs get Awake and OnEnable when it ends, in the order they were
        /// added, so that their fields can be set first, as the inspector does.
        /// </summary>
        public static void Load(Action build)
        {
            loading = true;
            try
            {
                build();
            }
            finally
            {
                loading = false;
            }
            foreach (var b in Component.all.OfType<MonoBehaviour>().ToList())
                if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy)
                    Wake(b);
        }

        /// <summary>Destroys every object and resets time and input.</summary>
        public static void Clear()
        {
            foreach (var go in GameObject.all.ToList())
                go.DestroyTree();
            coroutines.Clear();
            Physics.contacts.Clear();
            Input.held.Clear();
            Input.down.Clear();
            Input.axes.Clear();
            Time.timeScale = 1;
            Time.now = 0;
            Time.frameCount = 0;
        }

        /// <summary>One frame: Start, FixedUpdate and physics (not while time stands), Update, coroutines, LateUpdate, end of frame.</summary>
        public static void Frame()
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = FrameTime;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.now += Time.deltaTime;
            var behaviours = Component.all.OfType<MonoBehaviour>().ToList();
            foreach (var b in behaviours)
                if (Live(b) && !b.started)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            if (Time.deltaTime > 0)
            {
                Call(behaviours, "FixedUpdate");
                Physics.Step(Time.deltaTime);
            }
            Call(behaviours, "Update");
            Resume(false);
            Call(behaviours, "LateUpdate");
            Resume(true);
            Input.down.Clear();
        }

        /// <summary>The key is down, and held, for the next frame.</summary>
        public static void Press(KeyCode key) { Input.down.Add(key); }

        public static void Hold(KeyCode key, bool held)
        {
            if (held)
                Input.held.Add(key);
            else
                Input.held.Remove(key);
        }

        public static void SetAxis(string axisName, float value) { Input.axes[axisName] = value; }

        static bool Live(MonoBehaviour b) { return !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy; }

        static void Call(List<MonoBehaviour> behaviours, string message)
        {
            foreach (var b in behaviours)
                if (b.started && Live(b))
                    Send(b, message);
        }

        static void Resume(bool endOfFrame)
        {
            foreach (var c in coroutines.ToList())
            {
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
                    c.dead = true;
                if (!c.dead && !c.done && c.Ready(endOfFrame))
                    c.Step();
            }
            coroutines.RemoveAll(c => c.dead || c.done);
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled && !b.destroyed)
                Send(b, "OnEnable");
        }

        /// <summary>Calls the named method of the class or its bases, private ones too; false when there is none.</summary>
        internal static bool Send(MonoBehaviour b, string message, object argument = null)
        {
            var type = b.GetType();
            MethodInfo method;
            if (!Methods.TryGetValue((type, message), out method))
            {
                for (var t = type; t != null && method == null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1);
                Methods[(type, message)] = method;
            }
            if (method == null)
                return false;
            try
            {
                method.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (Exception e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            return true;
        }
    }
}
