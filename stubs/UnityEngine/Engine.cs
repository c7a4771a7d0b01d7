// Stand-in for the game engine's runtime (UnityEngine): the frame loop that a host (the example, the tests) drives,
// scene loading, Instantiate and Destroy, Invoke and coroutines, and the engine's static services (Time,
// Application, Screen, PlayerPrefs kept in a file, Debug). No renderer and no editor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host's side of the engine: scenes, prefabs, input and frames.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(Object obj, double due)> doomed = new List<(Object, double)>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static (AsyncOperation op, string scene)? loading;
        static bool building;
        internal static double time;
        internal static float deltaTime;
        internal static bool inGUI;
        static int frame;

        /// <summary>Set by Application.Quit: the host ends its run.</summary>
        public static bool QuitRequested { get; internal set; }
        /// <summary>Exceptions thrown by scripts; the engine logs them and goes on, as the engine does.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        /// <summary>A fresh engine: no objects, time 0, the screen size, PlayerPrefs read from the file, the data folder.</summary>
        public static void Reset(int width, int height, string prefsFile, string dataPath)
        {
            objects.Clear(); behaviours.Clear(); invokes.Clear(); routines.Clear(); doomed.Clear(); scenes.Clear();
            Errors.Clear();
            loading = null; building = false; time = 0; deltaTime = 0; QuitRequested = false;
            Screen.width = width; Screen.height = height;
            Application.dataPath = dataPath;
            PlayerPrefs.Load(prefsFile);
            Input.Reset();
        }

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        /// <summary>Replaces the scene: every root object not kept by DontDestroyOnLoad goes, then the named scene is built.</summary>
        public static void LoadScene(string name)
        {
            foreach (var go in objects.Where(g => g.inScene && g.transform.parent == null && !g.keep).ToList()) DestroyNow(go);
            Build(scenes[name]);
        }

        /// <summary>Builds objects and sets their fields first, then wakes them, as a scene or a prefab is loaded.</summary>
        public static void Build(Action build)
        {
            building = true;
            try { build(); } finally { building = false; }
            foreach (var go in objects.Where(g => g.inScene && g.transform.parent == null).ToList()) Wake(go);
        }

        /// <summary>Makes the object a template outside the scene: never found, woken or updated; Instantiate copies it.</summary>
        public static void MakePrefab(GameObject go) => go.prefab = true;

        /// <summary>Input for the next frame: one touch, which also moves and presses the mouse as on a phone.</summary>
        public static void Touch(float x, float y, TouchPhase phase) => Input.SetTouch(new Vector2(x, y), phase);
        /// <summary>Input for the next frame without a touch: the mouse at (x, y), its button 0 pressed or released.</summary>
        public static void Mouse(float x, float y, bool press) => Input.SetMouse(new Vector2(x, y), press);
        public static void PressKey(KeyCode key) => Input.PressKey(key);
        public static void SetGyro(float x, float y) => Input.gyro.rotationRate = new Vector3(x, y, 0);

        public static IEnumerable<GameObject> SceneObjects => objects.Where(g => g.inScene).ToList();

        /// <summary>One frame of dt seconds; events (a button's press) are handed on after the Starts, as the UI's event system does.</summary>
        public static void Step(float dt, Action events = null)
        {
            deltaTime = dt;
            time += dt;
            frame++;
            // Bodies move once per frame by dt, whereas Unity steps physics on a fixed timestep
            // that may run several times, or not at all, in a frame.
            foreach (var go in objects.Where(g => g.inScene && g.activeInHierarchy).ToList())
                go.GetComponent<Rigidbody>()?.Move(dt);
            RunStarts();
            events?.Invoke();
            Run("Update");
            RunInvokes();
            RunRoutines();
            RunStarts();
            Run("LateUpdate");
            inGUI = true;
            Run("OnGUI");
            inGUI = false;
            if (loading is (AsyncOperation op, string scene))
            {
                if (op.progress >= 0.9f)
                {
                    loading = null;
                    LoadScene(scene);
                    op.progress = 1f;
                }
                else op.progress = Math.Min(0.9f, op.progress + 0.1f);
            }
            for (var d = NextDoomed(); d != null; d = NextDoomed()) DestroyNow(d);
            Input.EndFrame();
        }

        internal static AsyncOperation LoadAsync(string scene)
        {
            var op = new AsyncOperation();
            loading = (op, scene);
            return op;
        }

        static bool Runs(MonoBehaviour b) => !b.destroyed && b.go.inScene && b.enabled && b.go.activeInHierarchy;

        static void Run(string method)
        {
            foreach (var b in behaviours.ToList())
                if (b.started && Runs(b)) Call(b, method);
        }

        static void RunStarts()
        {
            for (var list = Unstarted(); list.Count > 0; list = Unstarted())
                foreach (var b in list)
                {
                    b.started = true;
                    Call(b, "Start");
                }
        }
        static List<MonoBehaviour> Unstarted() => behaviours.Where(b => !b.started && Runs(b)).ToList();

        internal static void Call(MonoBehaviour b, string name, object[] args = null)
        {
            var key = (b.GetType(), name, args?.Length ?? 0);
            if (!methods.TryGetValue(key, out var m))
            {
                for (Type t = b.GetType(); t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == key.Item3);
                methods[key] = m;
            }
            if (m == null) return;
            try
            {
                if (m.Invoke(b, args) is IEnumerator routine) StartCoroutine(b, routine);
            }
            catch (TargetInvocationException e)
            {
                Errors.Add(e.InnerException);
                Console.Error.WriteLine(e.InnerException);
            }
        }

        // ---- Awake, Instantiate, Destroy ----

        internal static void Wake(GameObject root)
        {
            if (building || !root.inScene) return;
            foreach (var go in root.Hierarchy().ToList())
                foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
                    if (!b.awoken && go.activeInHierarchy) Awaken(b);
        }
        static void Awaken(MonoBehaviour b)
        {
            b.awoken = true;
            behaviours.Add(b);
            // Awaken sends Awake alone, whereas Unity follows Awake with OnEnable on an enabled
            // behaviour.
            Call(b, "Awake");
        }

        internal static Component Attach(GameObject go, Type type, bool wake)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = go;
            go.components.Add(c);
            if (wake && !building && c is MonoBehaviour b && go.inScene && go.activeInHierarchy) Awaken(b);
            return c;
        }

        internal static T Instantiate<T>(T original, Tuple<Vector3, Quaternion> pose) where T : Object
        {
            GameObject src = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(src, null, map);
            foreach (var pair in map.ToList())
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            clone.name = src.name + "(Clone)";
            clone.transform.position = pose?.Item1 ?? src.transform.position;
            clone.transform.rotation = pose?.Item2 ?? src.transform.rotation;
            clone.transform.localScale = src.transform.localScale;
            Wake(clone);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag, active = src.active };
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.lp = src.transform.lp;
            go.transform.lr = src.transform.lr;
            go.transform.ls = src.transform.ls;
            if (parent != null) go.transform.SetParentLocal(parent);
            foreach (var c in src.components.Where(c => !(c is Transform)))
                map[c] = Attach(go, c.GetType(), false);
            foreach (Transform child in src.transform) CloneTree(child.gameObject, go.transform, map);
            return go;
        }

        /// <summary>Copies what the engine serializes: public fields of scripts, the state of engine components;
        /// references inside the copied hierarchy point at their copies, lists and arrays become new copies.</summary>
        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute)) || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    // Non-public fields of the game's scripts are never copied, including ones
                    // marked SerializeField, which Unity's Instantiate does copy.
                    if (!f.IsPublic && t.Assembly != typeof(Engine).Assembly) continue;
                    f.SetValue(dst, Remap(f.GetValue(src), map));
                }
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case Object o when map.TryGetValue(o, out var copy): return copy;
                case Material m: return new Material(m);
                case Mesh mesh: return mesh.Copy();
                case Array a:
                    var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) arr.SetValue(Remap(a.GetValue(i), map), i);
                    return arr;
                case IList l when v.GetType().IsGenericType:
                    var list = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var e in l) list.Add(Remap(e, map));
                    return list;
                default: return v;
            }
        }

        internal static void Destroy(Object obj, float t)
        {
            if (!(obj is null)) doomed.Add((obj, time + Math.Max(0f, t)));
        }

        static Object NextDoomed()
        {
            int i = doomed.FindIndex(d => d.due <= time + 1e-6);
            if (i < 0) return null;
            var obj = doomed[i].obj;
            doomed.RemoveAt(i);
            return obj;
        }

        /// <summary>Calls OnDestroy on the object and its children, then removes them all.</summary>
        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour mb && mb.awoken) Call(mb, "OnDestroy");
                c.destroyed = true;
                c.go.components.Remove(c);
                behaviours.Remove(c as MonoBehaviour);
                return;
            }
            GameObject root = obj as GameObject ?? ((Component)obj).gameObject;
            var all = root.Hierarchy().ToList();
            foreach (var go in all)
                foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
                    if (b.awoken) Call(b, "OnDestroy");
            root.transform.p?.children.Remove(root.transform);
            foreach (var go in all)
            {
                go.destroyed = true;
                foreach (var comp in go.components) comp.destroyed = true;
                objects.Remove(go);
            }
            behaviours.RemoveAll(b => b.destroyed);
        }

        // ---- Invoke and coroutines ----

        internal sealed class Invocation
        {
            internal readonly MonoBehaviour owner;
            internal readonly string method;
            internal readonly float rate;
            internal double due;
            internal Invocation(MonoBehaviour owner, string method, float delay, float rate)
            {
                this.owner = owner; this.method = method; this.rate = rate; due = time + delay;
            }
        }

        static void RunInvokes()
        {
            foreach (var i in invokes.ToList())
            {
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (i.due > time + 1e-6 || !i.owner.go.inScene) continue;
                if (i.rate < 0) invokes.Remove(i); else i.due += i.rate;
                if (i.owner.go.activeInHierarchy) Call(i.owner, i.method);
            }
        }

        sealed class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator steps;
            internal double wakeAt;
            internal int frame;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            var r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Advance(r);
            return new Coroutine();
        }

        static void Advance(Routine r)
        {
            try
            {
                if (!r.steps.MoveNext()) { routines.Remove(r); return; }
            }
            catch (Exception e)
            {
                Errors.Add(e);
                Console.Error.WriteLine(e);
                routines.Remove(r);
                return;
            }
            r.frame = frame;
            r.wakeAt = r.steps.Current is WaitForSeconds w ? time + w.seconds : 0;
        }

        static void RunRoutines()
        {
            foreach (var r in routines.ToList())
            {
                if (r.owner.destroyed) { routines.Remove(r); continue; }
                // A coroutine of an inactive object waits and resumes when the object is active
                // again; Unity stops an object's coroutines when it is deactivated.
                if (frame > r.frame && time + 1e-6 >= r.wakeAt && r.owner.go.activeInHierarchy) Advance(r);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime => Engine.deltaTime;
        public static float time => (float)Engine.time;
    }

    public static class Screen
    {
        public static int width { get; internal set; }
        public static int height { get; internal set; }
    }

    public class AsyncOperation
    {
        public float progress { get; internal set; }
    }

    public static class Application
    {
        /// <summary>
        /// The value is only stored; here the host's step size sets the frame rate, while Unity
        /// paces its frames toward this value.
        /// </summary>
        public static int targetFrameRate { get; set; }
        public static string dataPath { get; internal set; }
        public static AsyncOperation LoadLevelAsync(string name) => Engine.LoadAsync(name);
        public static void Quit() => Engine.QuitRequested = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }

    /// <summary>Ints and floats kept in a file, a line a key, written on every change.</summary>
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();
        static string file;

        internal static void Load(string path)
        {
            values.Clear();
            file = path;
            if (path == null || !File.Exists(path)) return;
            foreach (var parts in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(p => p.Length == 3))
                values[parts[0]] = parts[1] == "int" ? int.Parse(parts[2], CultureInfo.InvariantCulture)
                                                     : (object)float.Parse(parts[2], CultureInfo.InvariantCulture);
        }

        public static IEnumerable<KeyValuePair<string, object>> All => values.ToList();
        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static float GetFloat(string key) => values.TryGetValue(key, out var v) && v is float f ? f : 0f;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);

        static void Set(string key, object value)
        {
            values[key] = value;
            if (file == null) return;
            // Unity writes its prefs to disk only on PlayerPrefs.Save or on quitting, not on each
            // set.
            File.WriteAllLines(file, values.Select(kv => kv.Key + "\t" + (kv.Value is int ? "int" : "float") + "\t" +
                                                        Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
        }
    }
}
