// Engine stand-in: the player loop. It keeps every object, runs the scripts' messages in the
// engine's order (Awake and OnEnable on adding, Start before the first Update, FixedUpdate,
// OnMouseDown, Update, Invoke, coroutines, OnGUI), destroys at the end of the frame and loads scenes
// through the host's callback. An exception in a script is printed and kept, and the frame goes on, as in the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object waitingOn;
        internal int yieldFrame;
        internal float resumeAt;
        internal bool done;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    internal static class Runtime
    {
        internal sealed class Invocation
        {
            internal readonly MonoBehaviour owner;
            internal readonly string method;
            internal float due;
            internal readonly float repeat;
            internal Invocation(MonoBehaviour owner, string method, float delay, float repeat)
            {
                this.owner = owner; this.method = method; this.repeat = repeat; due = Time.time + delay;
            }
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object target, float at)> destroys = new List<(Object, float)>();
        static readonly List<Component> awaiting = new List<Component>();
        static int layoutDepth;
        internal static string pendingScene;
        internal static readonly List<Exception> errors = new List<Exception>();
        internal static Action<string> sceneLoader;

        internal static void Reset()
        {
            objects.Clear(); behaviours.Clear(); invokes.Clear(); coroutines.Clear();
            destroys.Clear(); awaiting.Clear(); errors.Clear();
            layoutDepth = 0; pendingScene = null;
        }

        static bool Live(GameObject go) => go != null && !go.IsAsset;
        static bool Running(MonoBehaviour mb) => !mb.destroyed && mb.isEnabled && mb.awoken && mb.go.activeInHierarchy && Live(mb.go);

        // ---- calling the scripts ----
        static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();

        static MethodInfo[] Methods(Type type, string name)
        {
            if (!methodCache.TryGetValue((type, name), out var found))
            {
                var list = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && m.GetParameters().Length <= 1));
                methodCache[(type, name)] = found = list.ToArray();
            }
            return found;
        }

        internal static void Report(Exception e)
        {
            if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            errors.Add(e);
            Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        // Calls the named method of any access; with an argument, a one-parameter method is preferred.
        internal static object Call(MonoBehaviour mb, string name, object arg, bool withArg)
        {
            var methods = Methods(mb.GetType(), name);
            MethodInfo m = methods.FirstOrDefault(x => x.GetParameters().Length == (withArg ? 1 : 0)) ?? methods.FirstOrDefault();
            if (m == null) return null;
            try { return m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null); }
            catch (Exception e) { Report(e); return null; }
        }

        internal static bool Has(MonoBehaviour mb, string name) => Methods(mb.GetType(), name).Length > 0;

        internal static void SendMessage(GameObject go, string name, object arg, bool withArg)
        {
            bool received = false;
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray())
                if (!mb.destroyed && Has(mb, name)) { received = true; Call(mb, name, arg, withArg); }
            if (!received) Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        // ---- adding, enabling and activating ----
        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour mb) behaviours.Add(mb);
            if (c.go.IsAsset) return;
            if (layoutDepth > 0) awaiting.Add(c);
            else Wake(c);
        }

        static void Wake(Component c)
        {
            if (!(c is MonoBehaviour mb) || mb.destroyed || mb.awoken || !c.go.activeInHierarchy || !Live(c.go)) return;
            mb.awoken = true;
            Call(mb, "Awake", null, false);
            if (mb.isEnabled && !mb.destroyed) Call(mb, "OnEnable", null, false);
        }

        internal static void BeginLayout() => layoutDepth++;
        internal static void EndLayout()
        {
            if (--layoutDepth > 0) return;
            var list = awaiting.ToArray();
            awaiting.Clear();
            foreach (var c in list) Wake(c);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!(b is MonoBehaviour mb) || !mb.awoken || !mb.go.activeInHierarchy || !Live(mb.go)) return;
            Call(mb, b.isEnabled ? "OnEnable" : "OnDisable", null, false);
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (!Live(go)) return;
            foreach (var c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb)) continue;
                if (nowActive)
                {
                    if (!mb.awoken) { if (layoutDepth > 0) awaiting.Add(mb); else Wake(mb); }
                    else if (mb.isEnabled) Call(mb, "OnEnable", null, false);
                }
                else
                {
                    if (mb.awoken && mb.isEnabled) Call(mb, "OnDisable", null, false);
                    coroutines.RemoveAll(r => r.owner == mb);
                }
            }
            foreach (Transform child in go.transform)
                if (child.gameObject.activeSelf) ActiveChanged(child.gameObject, nowActive);
        }

        // ---- finding ----
        internal static GameObject Find(Func<GameObject, bool> match) =>
            objects.FirstOrDefault(go => !go.destroyed && Live(go) && go.activeInHierarchy && match(go));
        internal static GameObject[] FindAll(Func<GameObject, bool> match) =>
            objects.Where(go => !go.destroyed && Live(go) && go.activeInHierarchy && match(go)).ToArray();

        internal static T[] FindObjectsOfType<T>() where T : Object
        {
            if (typeof(T) == typeof(GameObject)) return FindAll(go => true).Cast<T>().ToArray();
            return FindAll(go => true).SelectMany(go => go.components).OfType<T>()
                .Where(c => !c.destroyed && (!(c is Behaviour b) || b.isEnabled)).ToArray();
        }

        // ---- copying ----
        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            BeginLayout();
            try
            {
                GameObject copy = CloneTree(source, map);
                copy.name = source.name + "(Clone)";
                foreach (var pair in map.ToArray())
                    if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
                if (position.HasValue) copy.transform.position = position.Value;
                if (rotation.HasValue) copy.transform.rotation = rotation.Value;
                return map[original];
            }
            finally { EndLayout(); }
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (var c in source.components)
                if (!(c is Transform) && !c.destroyed) map[c] = copy.AddComponent(c.GetType());
            foreach (Transform child in source.transform)
            {
                GameObject childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.parent = copy.transform;
                childCopy.transform.localPosition = child.localPosition;
                childCopy.transform.localRotation = child.localRotation;
                childCopy.transform.localScale = child.localScale;
            }
            return copy;
        }

        // Engine components copy all their state; scripts copy their public and [SerializeField]
        // fields. References into the copied hierarchy point at the copies.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour fb) ((Behaviour)to).isEnabled = fb.isEnabled;
            bool engineType(Type t) => t.Assembly == typeof(Object).Assembly;
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly) continue;
                    // A public field marked [NonSerialized], or one of a type Unity cannot
                    // serialize such as a dictionary, is still copied here, whereas Unity leaves
                    // it at the copy's own initial value.
                    if (!engineType(t) && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out var copy) ? copy : o;
            if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is Array plain) return plain.Clone();
            // Lists and other reference values end up shared by original and copy, and arrays are
            // cloned only one level deep, whereas Unity's serialization gives the copy its own
            // serialized lists and nested data.
            return value;
        }

        // ---- destroying and loading ----
        internal static void QueueDestroy(Object target, float delay) => destroys.Add((target, Time.time + delay));

        static void DestroyNow(Object target)
        {
            if (target.destroyed) return;
            if (target is GameObject go)
            {
                foreach (Transform child in go.transform) DestroyNow(child.gameObject);
                foreach (var c in go.components.ToArray()) DestroyNow(c);
                go.transform.parent?.children.Remove(go.transform);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (target is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    if (Running(mb)) Call(mb, "OnDisable", null, false);
                    if (mb.awoken) Call(mb, "OnDestroy", null, false);
                    behaviours.Remove(mb);
                    invokes.RemoveAll(i => i.owner == mb);
                    coroutines.RemoveAll(r => r.owner == mb);
                }
                // Destroying a Transform is silently ignored here, while Unity refuses it with an
                // error message.
                if (c is Transform) return;
                c.destroyed = true;
                c.go.components.Remove(c);
            }
            else target.destroyed = true;
        }

        internal static void LoadScene(string name)
        {
            foreach (var go in objects.ToArray())
                if (!go.destroyed && !go.IsAsset && go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
            Application.loadedLevelName = name;
            BeginLayout();
            try { sceneLoader?.Invoke(name); }
            finally { EndLayout(); }
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            if (routine == null) { co.done = true; return co; }
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Report(e); more = false; }
            if (!more) { co.done = true; coroutines.Remove(co); return; }
            co.waitingOn = co.routine.Current;
            co.yieldFrame = Time.frameCount;
            if (co.waitingOn is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
        }

        static bool Ready(Coroutine co)
        {
            switch (co.waitingOn)
            {
                case WaitForSeconds _: return Time.time >= co.resumeAt;
                case WWW www: return www.isDone;
                case Coroutine inner: return inner.done;
                default: return Time.frameCount > co.yieldFrame;
            }
        }

        // ---- the frame ----
        internal static void Step(float dt)
        {
            Time.frameCount++;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.BeginFrame();

            foreach (var mb in behaviours.ToArray())
                if (Running(mb) && !mb.started) { mb.started = true; Call(mb, "Start", null, false); }

            Time.fixedAccumulator += Time.deltaTime;
            // Every whole fixed step that fits in the frame's scaled delta runs, however long the
            // frame was, while Unity caps the catch-up at Time.maximumDeltaTime.
            while (Time.fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
            {
                Time.fixedAccumulator -= Time.fixedDeltaTime;
                float frameDelta = Time.deltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                // No physics step follows, so rigid body velocities never move anything and no
                // collision or trigger messages are sent, unlike Unity, which simulates after each
                // FixedUpdate.
                Run("FixedUpdate");
                Time.deltaTime = frameDelta;
            }

            // Only OnMouseDown is sent here, while Unity also sends OnMouseUp, OnMouseDrag,
            // OnMouseEnter, OnMouseOver and OnMouseExit.
            if (Input.GetMouseButtonDown(0)) SendMouseDown();
            Run("Update");

            foreach (var inv in invokes.ToArray())
            {
                if (Time.time < inv.due || !invokes.Contains(inv)) continue;
                if (inv.repeat > 0) inv.due += inv.repeat; else invokes.Remove(inv);
                if (!inv.owner.destroyed) Call(inv.owner, inv.method, null, false);
            }

            foreach (var co in coroutines.ToArray())
                if (coroutines.Contains(co) && Ready(co)) Advance(co);

            Run("LateUpdate");
            GUI.BeginFrame();
            // OnGUI runs once a frame here, while Unity calls it at least twice, for layout and
            // repaint, and again for each input event.
            Run("OnGUI");

            Input.EndFrame();
            foreach (var d in destroys.ToArray())
                if (Time.time >= d.at) { destroys.Remove(d); DestroyNow(d.target); }
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                LoadScene(scene);
            }
        }

        // OnMouseDown goes to the topmost GUI texture under the mouse, else to the collider the main
        // camera's ray hits first.
        static void SendMouseDown()
        {
            GUITexture top = FindObjectsOfType<GUITexture>().Where(t => t.HitTest(Input.mousePosition))
                .OrderByDescending(t => t.transform.position.z).FirstOrDefault();
            GameObject target = top?.gameObject;
            Camera camera = Camera.main;
            if (target == null && camera != null && Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out RaycastHit hit))
                target = hit.collider.gameObject;
            if (target == null) return;
            foreach (var mb in target.components.OfType<MonoBehaviour>().ToArray())
                if (Running(mb) && Has(mb, "OnMouseDown")) Call(mb, "OnMouseDown", null, false);
        }

        static void Run(string message)
        {
            foreach (var mb in behaviours.ToArray())
                if (mb.started && Running(mb) && Has(mb, message)) Call(mb, message, null, false);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
