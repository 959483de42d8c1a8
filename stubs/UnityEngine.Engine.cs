// Stand-in for the Unity engine's player loop (UnityEngine): the build list, scene loads, the frame
// loop on a simulated clock, coroutines, Invoke, SendMessage, mouse and 2D trigger messages, and
// the console. Nothing sleeps: each Step is one frame of Time.deltaTime.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Engine.Log("log: " + message);
        public static void LogError(object message) => Engine.Log("error: " + message);
    }

    public static class Application
    {
        public static int loadedLevel => Engine.level;

        /// <summary>Loads at the end of the frame; an index outside the build list logs an error.</summary>
        public static void LoadLevel(int index)
        {
            if (index < 0 || index >= Engine.levels.Length)
                Debug.LogError($"Level {index} couldn't be loaded because it has not been added to the build settings.");
            else
                Engine.pendingLoad = index;
        }

        public static void OpenURL(string url) => Engine.Log("open url: " + url);
    }

    /// <summary>The host's side of the engine: the build list, the clock, input and what was printed.</summary>
    public static class Engine
    {
        /// <summary>The build settings: each scene's name and the code that lays it.</summary>
        public static (string name, Action lay)[] levels = new (string, Action)[0];
        public static readonly List<string> output = new List<string>();
        public static readonly List<string> exceptions = new List<string>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyed = new List<Object>();
        internal static readonly List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double wake)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        internal static double now;
        internal static int level = -1, pendingLoad = -1;
        static GameObject pressed;
        static int pressPhase; // 1: going down this frame, 2: held, 3: going up this frame

        public static void Log(string line)
        {
            line = $"[{now,6:0.00}] {line}";
            output.Add(line);
            Console.WriteLine(line);
        }

        /// <summary>Clears the scene, the clock, the loops and the console, then lays scene index.</summary>
        public static void Start(int index)
        {
            objects.Clear(); destroyed.Clear(); invokes.Clear(); routines.Clear(); touching.Clear();
            output.Clear(); exceptions.Clear(); DG.Tweening.Tween.all.Clear();
            now = 0; pressed = null; Input.touches = new Touch[0];
            pendingLoad = index;
            EndOfFrame();
        }

        /// <summary>Takes an object and its children out of the scene, to be copied by Instantiate.</summary>
        public static GameObject Prefab(GameObject go)
        {
            objects.Remove(go);
            foreach (var child in go.transform.children) Prefab(child.gameObject);
            return go;
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--) Step();
        }

        /// <summary>Presses an object as the mouse would: false when the mouse is off the screen or it has no enabled collider to hit.</summary>
        public static bool Press(GameObject target)
        {
            bool hit = Camera.main.OnScreen(Input.mousePosition) && target.activeInHierarchy && (target.components.OfType<BoxCollider>().Any(c => c.enabled && c.size.magnitude > 0)
                || target.components.OfType<Collider2D>().Any(c => c.enabled));
            if (hit) { pressed = target; pressPhase = 1; }
            return hit;
        }

        public static void Release()
        {
            if (pressed != null) pressPhase = 3;
        }

        public static void Step()
        {
            now += Time.deltaTime;
            foreach (var b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            Triggers();
            if (pressed != null && objects.Contains(pressed))
            {
                string message = pressPhase == 1 ? "OnMouseDown" : pressPhase == 2 ? "OnMouseDrag" : "OnMouseUp";
                foreach (var b in pressed.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList()) Call(b, message);
                pressPhase = pressPhase == 3 ? 0 : 2;
                if (pressPhase == 0) pressed = null;
            }
            foreach (var b in Behaviours().Where(b => b.started))
            {
                Call(b, "Update");
                Call(b, "FixedUpdate");
            }
            foreach (var r in routines.Where(r => r.wake <= now + 1e-6).ToList())
            {
                routines.Remove(r);
                if (Alive(r.owner)) StartRoutine(r.owner, r.routine);
            }
            foreach (var i in invokes.Where(i => i.at <= now + 1e-6).ToList())
            {
                invokes.Remove(i);
                if (Alive(i.owner)) Call(i.owner, i.method);
            }
            DG.Tweening.Tween.StepAll(Time.deltaTime);
            EndOfFrame();
        }

        /// <summary>The components of the scene's active objects.</summary>
        internal static IEnumerable<Component> ActiveComponents() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components);

        static List<MonoBehaviour> Behaviours() => ActiveComponents().OfType<MonoBehaviour>().Where(b => b.enabled).ToList();

        static bool Alive(Component c) => objects.Contains(c.gameObject) && c.gameObject.components.Contains(c) && c.gameObject.activeInHierarchy;

        /// <summary>Sends OnTriggerEnter2D to both sides once for each pair of boxes that begins to overlap.</summary>
        static void Triggers()
        {
            var boxes = ActiveComponents().OfType<Collider2D>().Where(c => c.enabled).ToList();
            var overlapping = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if (Overlap(boxes[i], boxes[j])) overlapping.Add((boxes[i], boxes[j]));
            foreach (var (a, b) in overlapping.Where(p => !touching.Contains(p)))
            {
                foreach (var s in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(s, "OnTriggerEnter2D", b);
                foreach (var s in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(s, "OnTriggerEnter2D", a);
            }
            touching = overlapping;
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position, sa = a.transform.lossyScale, sb = b.transform.lossyScale;
            return MathF.Abs(pa.x - pb.x) * 2 < MathF.Abs(a.size.x * sa.x) + MathF.Abs(b.size.x * sb.x)
                && MathF.Abs(pa.y - pb.y) * 2 < MathF.Abs(a.size.y * sa.y) + MathF.Abs(b.size.y * sb.y);
        }

        /// <summary>Runs the frame's destroys, then a pending scene load.</summary>
        static void EndOfFrame()
        {
            foreach (var obj in destroyed.ToList())
            {
                if (obj is GameObject go) Remove(go);
                else if (obj is Component c) c.gameObject.components.Remove(c);
            }
            destroyed.Clear();
            if (pendingLoad < 0) return;
            int index = pendingLoad;
            pendingLoad = -1;
            foreach (var go in objects.Where(o => o.transform.parent == null && !o.persistent).ToList()) Remove(go);
            level = index;
            Log($"load scene {index} ({levels[index].name})");
            levels[index].lay();
        }

        static void Remove(GameObject go)
        {
            foreach (var child in go.transform.children.ToList()) Remove(child.gameObject);
            go.transform.parent?.children.Remove(go.transform);
            objects.Remove(go);
        }

        /// <summary>Copies an object, its components' fields and its children into the scene.</summary>
        internal static GameObject Clone(GameObject original, Transform parent)
        {
            var copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name) { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.parent = parent;
            foreach (var c in original.components) { var d = c.CopyTo(copy); if (d != copy.transform) copy.components.Add(d); }
            foreach (var child in original.transform.children) Clone(child.gameObject, copy.transform);
            return copy;
        }

        /// <summary>SendMessage: calls the named method, private ones included, on each script of the object.</summary>
        internal static void Send(GameObject go, string method)
        {
            bool found = false;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) found |= Call(b, method);
            if (!found) Debug.LogError($"SendMessage {method} has no receiver!");
        }

        /// <summary>Calls a script's method by name; one that returns IEnumerator starts as a coroutine.</summary>
        internal static bool Call(MonoBehaviour target, string method, params object[] args)
        {
            MethodInfo info = null;
            for (var t = target.GetType(); info == null && t != null; t = t.BaseType)
                info = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null,
                    args.Select(a => a.GetType()).ToArray(), null);
            if (info == null) return false;
            Guard(() =>
            {
                var result = info.Invoke(target, args);
                if (result is IEnumerator routine) StartRoutine(target, routine);
            });
            return true;
        }

        /// <summary>Runs a routine up to its next yield, then waits for what it yielded.</summary>
        internal static void StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            bool more = false;
            Guard(() => more = routine.MoveNext());
            if (more)
                routines.Add((owner, routine, now + (routine.Current is WaitForSeconds w ? w.seconds : Time.deltaTime / 2)));
        }

        /// <summary>Prints a script's exception as the engine's console would, and goes on.</summary>
        internal static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                string line = $"{e.GetType().Name}: {e.Message} {e.StackTrace?.Split('\n')[0].Trim()}";
                exceptions.Add(line);
                Log(line);
            }
        }
    }
}
