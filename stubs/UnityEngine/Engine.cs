// Stand-in for the Unity player loop, which the host drives: the example and the tests call
// Engine.Step / Engine.Run to play frames, Engine.Prefab for prefab assets, Engine.Tap for input
// and Engine.Reset between tests. Not Unity's code: written from what the scripts need.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        internal sealed class Pending
        {
            public readonly MonoBehaviour owner;
            public readonly string method;
            public readonly double due;
            public Pending(MonoBehaviour owner, string method, double due) { this.owner = owner; this.method = method; this.due = due; }
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
        internal static readonly List<string> scenes = new List<string>();
        internal static string pendingScene;
        internal static long frame;
        internal static double now;

        /// <summary>The default frame length: 1/64 s, exact in binary, so 64 frames make one second.</summary>
        public const float FrameTime = 1f / 64f;

        /// <summary>A prefab asset: it is not in the scene, its scripts do not run, Instantiate clones it.</summary>
        public static GameObject Prefab(string name) { return new GameObject(name, true); }

        /// <summary>Presses the mouse and a touch at a screen point for the next frame.</summary>
        public static void Tap(Vector2 screenPoint)
        {
            Input.mousePosition = screenPoint;
            Input.mouseDown = true;
            Input.touches = new[] { new Touch { position = screenPoint, phase = TouchPhase.Began } };
        }

        public static void Run(float seconds, float dt = FrameTime)
        {
            for (int i = (int)Math.Ceiling(seconds / dt - 1e-4); i > 0; i--) Step(dt);
        }

        public static void Step(float dt = FrameTime)
        {
            frame++;
            Time.deltaTime = dt * Time.timeScale;
            now += Time.deltaTime;
            Time.time = (float)now;
            List<MonoBehaviour> starting;
            while ((starting = Running().Where(b => !b.started).ToList()).Count > 0)
                foreach (MonoBehaviour b in starting)
                    if (!b.started && Runs(b)) { b.started = true; CallStart(b); }
            // FixedUpdate runs once per step whatever dt is, and Time.deltaTime stays the frame's
            // length; Unity runs it zero or more times per frame on a fixed timestep and reports
            // fixedDeltaTime inside it.
            if (Time.timeScale > 0)
            {
                ForEachRunning("FixedUpdate");
                ResumeWaiting(c => c.wait is WaitForFixedUpdate);
            }
            ForEachRunning("Update");
            foreach (Pending p in invokes.Where(i => i.due <= now).OrderBy(i => i.due).ToList())
                if (invokes.Remove(p) && p.owner) Call(p.owner, p.method);
            // Only null, WaitForSeconds and WaitForFixedUpdate ever resume a routine here, so one
            // that yields anything else, such as a nested Coroutine or a number, stays parked
            // until its owner goes; Unity waits for a yielded Coroutine and treats a plain value
            // like null.
            ResumeWaiting(c => c.wait == null || (c.wait is WaitForSeconds && c.due <= now));
            ForEachRunning("LateUpdate");
            EndOfFrame();
            Input.mouseDown = false;
            Input.touches = new Touch[0];
        }

        static void CallStart(MonoBehaviour b)
        {
            if (Call(b, "Start") is IEnumerator routine) b.StartCoroutine(routine);
        }

        static bool Runs(MonoBehaviour b) { return b && b.enabled && b.awoken && b.gameObject.activeInHierarchy; }
        static IEnumerable<MonoBehaviour> Running()
        {
            return objects.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>().Where(Runs);
        }
        static void ForEachRunning(string message)
        {
            foreach (MonoBehaviour b in Running().Where(b => b.started).ToList())
                if (Runs(b)) Call(b, message);
        }

        static void ResumeWaiting(Func<Coroutine, bool> ready)
        {
            foreach (Coroutine c in coroutines.Where(c => c.frame < frame && ready(c)).ToList())
                if (coroutines.Contains(c)) Resume(c);
        }

        internal static void Resume(Coroutine c)
        {
            if (!c.owner || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); return; }
            bool more;
            try { more = c.routine.MoveNext(); }
            catch { coroutines.Remove(c); throw; }
            if (!more) { coroutines.Remove(c); return; }
            c.wait = c.routine.Current;
            c.frame = frame;
            if (c.wait is WaitForSeconds w) c.due = now + w.seconds;
        }

        static void EndOfFrame()
        {
            foreach (var d in doomed.Where(d => d.Value <= now).ToList())
            {
                doomed.Remove(d);
                DestroyNow(d.Key);
            }
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.isAsset && !g.keepOnLoad).ToList())
                    DestroyNow(g);
                if (!scenes.Contains(scene)) scenes.Add(scene);
                SceneManagement.SceneManager.active = scene;
            }
        }

        /// <summary>Destroys every object and resets time, input, screen, settings and scene.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToList()) DestroyNow(g);
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            doomed.Clear();
            scenes.Clear();
            pendingScene = null;
            SceneManagement.SceneManager.active = "";
            frame = 0;
            now = 0;
            Time.time = Time.deltaTime = 0;
            Time.timeScale = 1;
            PlayerPrefs.values.Clear();
            Input.mouseDown = false;
            Input.mousePosition = Vector3.zero;
            Input.touches = new Touch[0];
            Screen.width = 1920;
            Screen.height = 1080;
            Screen.orientation = ScreenOrientation.LandscapeLeft;
            AudioListener.volume = 1;
            Application.lastURL = null;
            Random.InitState(1);
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj) doomed.Add(new KeyValuePair<Object, double>(obj, now + t));
        }

        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                bool active = go.activeInHierarchy;
                foreach (Component c in go.components.ToList()) Dispose(c, active);
                go.destroyed = true;
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                objects.Remove(go);
            }
            else if (obj is Component c && !(c is Transform))
            {
                Dispose(c, c.gameObject.activeInHierarchy);
                c.gameObject.components.Remove(c);
            }
        }

        static void Dispose(Component c, bool active)
        {
            if (c.destroyed) return;
            if (c is Behaviour b && b.awoken)
            {
                if (active && b.enabled) Call(b, "OnDisable");
                Call(b, "OnDestroy");
            }
            c.destroyed = true;
            invokes.RemoveAll(i => i.owner == c);
            coroutines.RemoveAll(r => r.owner == c);
        }

        internal static void Activate(Component c)
        {
            if (!(c is Behaviour b) || c.destroyed) return;
            if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            if (b.enabled && !c.destroyed && c.gameObject.activeInHierarchy) Call(b, "OnEnable");
        }

        internal static void ActivationChanged(GameObject go, bool nowActive)
        {
            foreach (Component c in go.components.ToList())
            {
                if (nowActive) Activate(c);
                else if (c is Behaviour b && b.awoken && b.enabled) Call(b, "OnDisable");
            }
            if (!nowActive) coroutines.RemoveAll(r => r.owner && r.owner.gameObject == go);
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.activeSelf) ActivationChanged(child.gameObject, nowActive);
        }

        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

        /// <summary>Calls a message method of any visibility, declared on the type or a base type.</summary>
        internal static object Call(Component target, string name, object value = null)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, name, value == null), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && m.GetParameters().Length <= 1).OrderBy(m => m.GetParameters().Length == (value == null ? 0 : 1) ? 0 : 1).FirstOrDefault();
                methods[(type, name, value == null)] = method;
            }
            if (method == null) return null;
            // The script's exception escapes Step and cuts the frame short; Unity logs an
            // exception thrown from a message and goes on with the other scripts.
            try { return method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); return null; }
        }

        // Serialization as Unity does it: what a component's public or [SerializeField] fields hold,
        // and what Instantiate copies.
        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && !typeof(Delegate).IsAssignableFrom(f.FieldType)
                        && (f.IsPublic || f.IsDefined(typeof(SerializeField)) || t.Assembly == typeof(Object).Assembly))
                        yield return f;
        }

        static bool IsSerializableClass(Type t)
        {
            return t.IsClass && !typeof(Object).IsAssignableFrom(t) && t != typeof(string) && !t.IsArray
                && !t.IsGenericType && t.IsDefined(typeof(SerializableAttribute), false);
        }

        internal static void SetSerializedDefaults(object obj, int depth = 0)
        {
            if (depth > 7) return;
            foreach (FieldInfo f in SerializedFields(obj.GetType()))
            {
                if (f.GetValue(obj) != null) continue;
                Type t = f.FieldType;
                if (t == typeof(string)) f.SetValue(obj, "");
                else if (t.IsArray) f.SetValue(obj, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(obj, Activator.CreateInstance(t));
                else if (IsSerializableClass(t))
                {
                    object inner = Activator.CreateInstance(t, true);
                    SetSerializedDefaults(inner, depth + 1);
                    f.SetValue(obj, inner);
                }
            }
        }

        internal static T Clone<T>(T original, Vector3? position = null, Quaternion? rotation = null) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, null, map);
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
                foreach (FieldInfo f in SerializedFields(pair.Key.GetType()))
                    f.SetValue(pair.Value, CopyValue(f.GetValue(pair.Key), map, 0));
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            if (copy.activeInHierarchy) ActivationChanged(copy, true);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name)
            {
                tag = source.tag, activeField = source.activeField
            };
            copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.rotation = source.transform.rotation;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Where(c => !(c is Transform) && c))
            {
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.gameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.children) CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
        {
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map, depth), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(CopyValue(item, map, depth));
                return copy;
            }
            if (value != null && IsSerializableClass(value.GetType()) && depth < 7)
            {
                object copy = Activator.CreateInstance(value.GetType(), true);
                foreach (FieldInfo f in SerializedFields(value.GetType())) f.SetValue(copy, CopyValue(f.GetValue(value), map, depth + 1));
                return copy;
            }
            // Any other value, such as a Dictionary or an instance of a class without
            // [Serializable], is shared by reference between original and clone; Unity does not
            // serialize such fields, so its clone keeps what the field initializers gave it.
            return value;
        }
    }
}
