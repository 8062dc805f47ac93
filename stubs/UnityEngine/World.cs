// Stand-in for the Unity engine: the world that the engine keeps and steps. Scripts reach it
// through the engine's own types; the host (tests, example) steps it, sets input, makes prefabs,
// registers scenes and resets it through the public members here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class World
    {
        internal class Invocation { public MonoBehaviour target; public string method; public double due; public float repeat; }
        internal class Coroutine { public MonoBehaviour owner; public IEnumerator routine; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<Behaviour> awoken = new HashSet<Behaviour>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<string> buttons = new HashSet<string>();
        internal static readonly HashSet<string> buttonsBefore = new HashSet<string>();
        internal static double now;
        internal static AsyncOperation loading;
        internal static float frameTime = 0.02f;
        internal static bool inFixedStep;
        static double behind;

        static readonly List<MonoBehaviour> toWake = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> toStart = new List<MonoBehaviour>();
        static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<int, string> sceneNames = new Dictionary<int, string>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static string sceneToLoad;

        /// <summary>Exceptions that scripts threw during steps; each was also written to stderr.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        /// <summary>The scene loaded last, by name.</summary>
        public static string SceneName { get; private set; }

        /// <summary>Empties the world: objects, prefabs, saved prefs, input, time, scenes and errors.</summary>
        public static void Reset()
        {
            objects.Clear(); awoken.Clear(); invokes.Clear(); coroutines.Clear(); toWake.Clear(); toStart.Clear();
            destroys.Clear(); scenes.Clear(); sceneNames.Clear(); touching.Clear(); Errors.Clear();
            axes.Clear(); buttons.Clear(); buttonsBefore.Clear(); PlayerPrefs.prefs.Clear();
            now = 0; behind = 0; Time.timeScale = 1; loading = null; sceneToLoad = null; SceneName = null;
            Random.InitState(0);
        }

        /// <summary>An object outside the scene, to be copied by Instantiate; never found or stepped.</summary>
        public static GameObject Prefab(string name, params Type[] components)
        {
            var go = new GameObject(name, components) { isPrefab = true };
            return go;
        }

        /// <summary>How the scene of this name and build index is built when it loads.</summary>
        public static void RegisterScene(string name, int index, Action build)
        {
            scenes[name] = build;
            sceneNames[index] = name;
        }

        /// <summary>Every active object in the scene with this name, in the order they were made.</summary>
        public static List<GameObject> FindAll(string name) =>
            objects.Where(o => !o.isPrefab && o.name == name && o.activeInHierarchy).ToList();

        public static void SetAxis(string name, float value) => axes[name] = value;

        public static void SetButton(string name, bool down)
        {
            if (down) buttons.Add(name); else buttons.Remove(name);
        }

        /// <summary>Runs steps of one fixed step, 0.02 s of game time, each; none while Time.timeScale is 0.</summary>
        public static void Step(int steps = 1)
        {
            for (int i = 0; i < steps; i++) StepOnce(1);
        }

        /// <summary>
        /// One rendered frame of this many seconds: the fixed steps that fall due in it (none in a
        /// short frame, several in a long one), then Update and the end-of-frame destroys.
        /// </summary>
        public static void Frame(float seconds)
        {
            behind += seconds;
            int due = (int)(behind / Time.fixedDeltaTime + 1e-4);
            behind -= due * Time.fixedDeltaTime;
            frameTime = seconds;
            try { StepOnce(due); } finally { frameTime = Time.fixedDeltaTime; }
        }

        static void StepOnce(int fixedSteps)
        {
            now += Time.deltaTime;
            foreach (var b in toWake.ToList())
                if (b.owner.isPrefab || b.destroyed) toWake.Remove(b);
                else if (b.owner.activeInHierarchy) { toWake.Remove(b); Wake(b); }
            RunStarts();
            for (int i = 0; i < fixedSteps; i++)
            {
                inFixedStep = Time.timeScale > 0;
                if (inFixedStep) Broadcast("FixedUpdate");
                inFixedStep = false;
                RunStarts();
                inFixedStep = true;
                foreach (var body in Live<Rigidbody2D>())
                    body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
                Triggers();
                inFixedStep = false;
            }
            foreach (var inv in invokes.ToList())
            {
                if (inv.due > now + 1e-6 || !invokes.Contains(inv)) continue;
                if (inv.repeat > 0) inv.due += inv.repeat; else invokes.Remove(inv);
                if (inv.target.destroyed) invokes.Remove(inv);
                else if (inv.target.owner.activeInHierarchy) Send(inv.target, inv.method);
            }
            RunStarts();
            Broadcast("Update");
            foreach (var co in coroutines.ToList())
                if (co.owner.destroyed || !co.owner.owner.activeInHierarchy || !Advance(co)) coroutines.Remove(co);
            EndOfStep();
            buttonsBefore.Clear();
            buttonsBefore.UnionWith(buttons);
        }

        static void EndOfStep()
        {
            foreach (var d in destroys.ToList())
                if (d.due <= now + 1e-6) { destroys.Remove(d); DestroyNow(d.obj); }
            if (loading != null)
            {
                if (loading.progress < 0.9f) loading.progress += 0.45f;
                else { loading.progress = 1; loading.isDone = true; sceneToLoad = loading.sceneName; loading = null; }
            }
            if (sceneToLoad == null) return;
            string name = sceneToLoad;
            sceneToLoad = null;
            foreach (var go in objects.Where(o => !o.isPrefab && o.transform.parent == null).ToList()) DestroyNow(go);
            invokes.Clear(); coroutines.Clear(); destroys.Clear(); touching.Clear();
            SceneName = name;
            // A name with no registered builder still unloads the scene and leaves it empty under
            // that name, unlike Unity, which logs an error and loads nothing for a scene missing
            // from the build settings.
            if (scenes.TryGetValue(name, out var build)) build();
        }

        internal static void LoadScene(string name) => sceneToLoad = name;

        internal static void LoadScene(int index)
        {
            sceneNames.TryGetValue(index, out var name);
            // An unregistered index loads an empty scene named by its number, unlike Unity, which
            // logs an error and loads nothing for an index missing from the build settings.
            sceneToLoad = name ?? index.ToString();
        }

        internal static string NameOfScene(int index) => sceneNames.TryGetValue(index, out var name) ? name : index.ToString();

        internal static IEnumerable<T> Live<T>() where T : Component =>
            objects.Where(o => !o.isPrefab && o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

        static void Broadcast(string message)
        {
            foreach (var b in Live<MonoBehaviour>())
                if (!b.destroyed && b.enabled && b.owner.activeInHierarchy && !toStart.Contains(b) && awoken.Contains(b))
                    Send(b, message);
        }

        static void RunStarts()
        {
            while (true)
            {
                var next = toStart.FirstOrDefault(b => b.destroyed || (b.enabled && b.owner.activeInHierarchy));
                if (next is null) return;
                toStart.Remove(next);
                if (!next.destroyed) Send(next, "Start");
            }
        }

        internal static void QueueAwake(Component c)
        {
            if (c is MonoBehaviour b) toWake.Add(b);
        }

        static void Wake(MonoBehaviour b)
        {
            awoken.Add(b);
            toStart.Add(b);
            Send(b, "Awake");
            if (b.enabled && b.owner.activeInHierarchy) Send(b, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go, bool active)
        {
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (!go.activeInHierarchy && active) return;
                if (active && !awoken.Contains(b)) { toWake.Remove(b); Wake(b); }
                else if (awoken.Contains(b) && b.enabled) Send(b, active ? "OnEnable" : "OnDisable");
            }
            if (!active) coroutines.RemoveAll(co => co.owner.owner == go);
            foreach (var child in go.transform.children.ToList())
                if (child.gameObject.activeSelf) ActiveChanged(child.gameObject, active);
        }

        /// <summary>Calls a script's message by name, private ones too; an exception is logged and the step goes on.</summary>
        internal static void Send(Behaviour target, string message, params object[] args)
        {
            if (!(target is MonoBehaviour)) return;
            var key = (target.GetType(), message, args.Length);
            if (!methods.TryGetValue(key, out var method))
            {
                for (var t = target.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                methods[key] = method;
            }
            if (method == null) return;
            try { method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null); }
            catch (Exception e) { Report(e); }
        }

        static void Report(Exception e)
        {
            Errors.Add(e);
            Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
        }

        internal static bool Advance(Coroutine co)
        {
            try { return co.routine.MoveNext(); }
            catch (Exception e) { Report(e); return false; }
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat) =>
            invokes.Add(new Invocation { target = target, method = method, due = now + time, repeat = repeat });

        /// <summary>Colliders on one body never touch each other, as in the engine.</summary>
        static void Triggers()
        {
            var colliders = Live<Collider2D>().Where(c => c.enabled).ToList();
            var bodies = colliders.Select(c => c.GetComponentInParent<Rigidbody2D>()).ToList();
            var current = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].owner != colliders[j].owner && (bodies[i] == null || bodies[i] != bodies[j])
                        && colliders[i].Overlaps(colliders[j]))
                        current.Add((colliders[i], colliders[j]));
            foreach (var pair in current)
                Trigger(pair, touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            foreach (var pair in touching)
                if (!current.Contains(pair) && Usable(pair.Item1) && Usable(pair.Item2)) Trigger(pair, "OnTriggerExit2D");
            touching = current;
        }

        static bool Usable(Collider2D c) => !c.destroyed && c.enabled && c.owner.activeInHierarchy;

        static void Trigger((Collider2D a, Collider2D b) pair, string message)
        {
            foreach (var (self, other) in new[] { (pair.a, pair.b), (pair.b, pair.a) })
                foreach (var script in self.owner.components.OfType<MonoBehaviour>().ToList())
                    if (Usable(self) && Usable(other) && awoken.Contains(script)) Send(script, message, other);
        }

        internal static void ScheduleDestroy(Object obj, float delay) => destroys.Add((obj, now + delay));

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) ActiveChanged(go, false);
                go.transform.parent?.children.Remove(go.transform);
                MarkDestroyed(go);
            }
            else if (obj is Component c)
            {
                if (c is Behaviour b && b.enabled && awoken.Contains(b) && c.owner.activeInHierarchy) Send(b, "OnDisable");
                c.owner.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (var c in go.components) c.destroyed = true;
            invokes.RemoveAll(i => i.target.owner == go);
            coroutines.RemoveAll(co => co.owner.owner == go);
            foreach (var child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        /// <summary>Instantiate: copies the object with its children, components and their field values.</summary>
        internal static T Clone<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            var source = original as GameObject ?? (original as Component)?.gameObject;
            // An Object that is neither a GameObject nor a Component, such as a ScriptableObject,
            // comes back as the same instance here, unlike Unity, whose Instantiate returns a new
            // copy.
            if (source == null) return original;
            var map = new Dictionary<Object, Object>();
            var copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = position ?? source.transform.position;
            copy.transform.localRotation = rotation ?? source.transform.rotation;
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            WakeTree(copy);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes) { tag = source.tag, activeSelfValue = source.activeSelfValue };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            foreach (var c in source.components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.owner = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in source.transform.children)
            {
                var childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.parentValue = go.transform;
                go.transform.children.Add(childCopy.transform);
            }
            return go;
        }

        /// <summary>Copies what the engine would save with the object: public fields, and the engine's own state.</summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (var t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsNotSerialized && !f.IsInitOnly && (f.IsPublic || t.Assembly == typeof(World).Assembly))
                        f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out var mapped) ? mapped : o;
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }

        static void WakeTree(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) Wake(b);
            foreach (var child in go.transform.children.ToList()) WakeTree(child.gameObject);
        }
    }
}
