// Stand-in for the Unity engine (not Unity's code): its player loop and the host side that the
// example and the tests drive: a scene builder per build index, frames of 0.02 s, a key press for
// the next frame, the device tilt and a quit flag.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float step = 0.02f;
        public static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static KeyCode key;
        public static Vector3 tilt;
        public static bool quit;

        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static int scene, pending = -1, frame;
        internal static bool building;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// One frame: a pending scene loads, then Start for the scripts that have not started,
        /// FixedUpdate while time runs, Update, and the routines whose wait is over.
        /// </summary>
        public static void Frame()
        {
            if (pending >= 0)
                Load();
            Time.deltaTime = step * Time.timeScale;
            Time.now += Time.deltaTime;
            foreach (var script in Live().Where(s => !s.started))
            {
                script.started = true;
                Send(script, "Start");
            }
            if (Time.timeScale > 0)
                foreach (var script in Live().Where(s => s.started))
                    Send(script, "FixedUpdate");
            foreach (var script in Live().Where(s => s.started))
                Send(script, "Update");
            foreach (var r in routines.ToArray())
                if (!r.done && r.frame < frame && Time.now >= r.resumeAt)
                    r.Advance();
            routines.RemoveAll(r => r.done);
            key = KeyCode.None;
            frame++;
        }

        /// <summary>The old scene's objects and routines go; the builder makes the new one, then it wakes.</summary>
        static void Load()
        {
            scene = pending;
            pending = -1;
            objects.Clear();
            routines.Clear();
            building = true;
            builders[scene]();
            building = false;
            foreach (var o in objects.ToArray())
                Wake(o);
        }

        // Taken one by one, so that a script hidden by an earlier one in the same pass is skipped.
        static IEnumerable<MonoBehaviour> Live() =>
            objects.ToArray().SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(s => s.gameObject.activeInHierarchy);

        internal static void Wake(GameObject o)
        {
            foreach (var script in o.GetComponents<MonoBehaviour>())
                if (!script.awoken && o.activeInHierarchy)
                {
                    script.awoken = true;
                    Send(script, "Awake");
                }
            foreach (var child in o.transform.children.ToArray())
                Wake(child.gameObject);
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out var method))
                methods[(type, name)] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method;
        }

        /// <summary>Calls a message by name, if the script has it; what it throws is printed.</summary>
        internal static void Send(MonoBehaviour script, string message, object value = null)
        {
            var method = Method(script.GetType(), message);
            try
            {
                method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static Coroutine Run(MonoBehaviour owner, string name, IEnumerator body)
        {
            var routine = new Coroutine { owner = owner, name = name, body = body };
            routines.Add(routine);
            routine.Advance();
            return routine;
        }
    }
}
