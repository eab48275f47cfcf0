// Plain stand-in for the Unity engine: the player loop (lifecycle, coroutines, frames, scenes) and the
// static services the scripts read (Time, Application, Screen, Input, Camera).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>What the host drives: scene builders, frames, keys. Not a Unity API.</summary>
    public static class Engine
    {
        internal static readonly List<Transform> roots = new List<Transform>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
        public static readonly List<Action> scenes = new List<Action>();
        internal static bool loading, inFrame;
        internal static int frame, pendingLevel = -1, loadedLevel;
        internal static double time;
        public static bool quit;

        public static List<GameObject> RootObjects() { return roots.Select(t => t.gameObject).ToList(); }

        internal static IEnumerable<GameObject> All()
        {
            var stack = new Stack<Transform>(roots.AsEnumerable().Reverse());
            while (stack.Count > 0)
            {
                var t = stack.Pop();
                yield return t.gameObject;
                for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
            }
        }

        static IEnumerable<Behaviour> Behaviours()
        {
            return All().ToList().SelectMany(go => go.components.OfType<Behaviour>().ToList());
        }

        static MethodInfo Method(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null) return m;
            }
            return null;
        }

        /// <summary>Calls a script; like Unity, an exception is reported and the frame goes on.</summary>
        internal static void Invoke(object target, MethodInfo m, params object[] args)
        {
            try { m.Invoke(target, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Console.Error.WriteLine("Exception: " + e.InnerException); }
        }

        static void Call(Component c, string name)
        {
            var m = Method(c.GetType(), name);
            if (m != null) Invoke(c, m);
        }

        internal static void Message(GameObject go, string name)
        {
            if (!go.activeInHierarchy) return;
            foreach (var b in go.components.OfType<Behaviour>().ToList()) if (b.awoken) Call(b, name);
        }

        internal static void Awake(Component c)
        {
            if (c is Behaviour b && !b.awoken) { b.awoken = true; Call(b, "Awake"); }
        }

        internal static void AwakeTree(GameObject go)
        {
            if (loading || !go.activeInHierarchy) return;
            foreach (var c in go.components.ToList()) Awake(c);
            for (int i = 0; i < go.transform.children.Count; i++) AwakeTree(go.transform.children[i].gameObject);
        }

        internal static GameObject Clone(GameObject original)
        {
            var copy = CloneTree(original);
            copy.name = original.name + "(Clone)";
            AwakeTree(copy);
            return copy;
        }

        static GameObject CloneTree(GameObject original)
        {
            bool wasLoading = loading;
            loading = true;
            var o = original.transform;
            var copy = new GameObject(original.name, o is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            copy.active = original.active;
            var t = copy.transform;
            t.localPosition = o.localPosition; t.localScale = o.localScale; t.eulerAngles = o.eulerAngles;
            if (o is RectTransform r) ((RectTransform)t).sizeDelta = r.sizeDelta;
            foreach (var c in original.components.Skip(1))
            {
                var n = copy.AddComponent(c.GetType());
                for (var type = c.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if ((f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute))) || f.IsDefined(typeof(SerializeField)))
                            f.SetValue(n, f.GetValue(c));
            }
            foreach (var child in o.children) CloneTree(child.gameObject).transform.Attach(t);
            loading = wasLoading;
            return copy;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Console.Error.WriteLine("Exception: " + e); more = false; }
            if (!more) { c.done = true; return; }
            var y = c.routine.Current;
            // Any other yielded value resumes on the next frame after Update, WaitForFixedUpdate
            // and a yielded Coroutine included; Unity resumes the first after FixedUpdate, which
            // this loop lacks, and waits for the second to finish.
            c.until = y is WaitForSeconds w ? time + w.seconds : 0;
            c.endOfFrame = y is WaitForEndOfFrame;
            c.readyFrame = c.endOfFrame && inFrame ? frame : frame + 1;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var c in coroutines) if (c.owner == (object)owner) c.done = true;
        }

        internal static void StopInactiveCoroutines()
        {
            foreach (var c in coroutines) if (!c.owner.gameObject.activeInHierarchy) c.done = true;
        }

        static void Resume(bool endOfFrame)
        {
            foreach (var c in coroutines.ToList())
                if (!c.done && c.endOfFrame == endOfFrame && c.readyFrame <= frame && time >= c.until - 1e-6) Step(c);
            coroutines.RemoveAll(c => c.done);
        }

        /// <summary>One frame: Start, Update, coroutines, layout, end of frame, then a pending scene load.</summary>
        public static void Frame()
        {
            frame++;
            time += Time.deltaTime;
            inFrame = true;
            foreach (var b in Behaviours())
                if (b.awoken && !b.started && b.enabled && b.gameObject.activeInHierarchy) { b.started = true; Call(b, "Start"); }
            foreach (var b in Behaviours().Where(b => b.started && b.enabled && b.gameObject.activeInHierarchy).ToList())
                if (b.enabled && b.gameObject.activeInHierarchy && !b.IsDestroyed) Call(b, "Update");
            Resume(false);
            foreach (var g in Behaviours().OfType<UI.GridLayoutGroup>().ToList())
                if (g.enabled && g.gameObject.activeInHierarchy) g.SetLayout();
            inFrame = false;
            Resume(true);
            keysUp.Clear();
            if (pendingLevel >= 0) LoadScene(pendingLevel);
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Time.deltaTime) && !quit; i++) Frame();
        }

        public static void ReleaseKey(KeyCode key) { keysUp.Add(key); }

        /// <summary>Destroys every object not kept, builds scene i and wakes it in hierarchy order.</summary>
        public static void LoadScene(int i)
        {
            pendingLevel = -1;
            foreach (var t in roots.ToList())
                if (!t.gameObject.keep) Destroy(t);
            loadedLevel = i;
            loading = true;
            scenes[i]();
            loading = false;
            foreach (var t in roots.ToList()) AwakeTree(t.gameObject);
        }

        static void Destroy(Transform t)
        {
            roots.Remove(t);
            foreach (var go in SubTree(t))
            {
                go.destroyed = true;
                foreach (var c in coroutines) if (c.owner.gameObject == (object)go) c.done = true;
            }
        }

        static IEnumerable<GameObject> SubTree(Transform t)
        {
            yield return t.gameObject;
            foreach (var c in t.children) foreach (var g in SubTree(c)) yield return g;
        }

        /// <summary>Empties the world, kept objects too (for tests).</summary>
        public static void Reset()
        {
            foreach (var t in roots.ToList()) Destroy(t);
            coroutines.Clear();
            keysUp.Clear();
            pendingLevel = -1;
            quit = false;
        }

        internal static void Quit()
        {
            foreach (var b in Behaviours()) if (b.awoken) Call(b, "OnApplicationQuit");
            quit = true;
        }

        internal static void Resized()
        {
            foreach (var b in Behaviours()) if (b.awoken) Call(b, "OnRectTransformDimensionsChange");
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done, endOfFrame;
        internal int readyFrame;
        internal double until;
    }

    public class YieldInstruction { }
    public class WaitForEndOfFrame : YieldInstruction { }
    public class WaitForFixedUpdate : YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 1/60 second, so every frame advances time by the same step and Run(1) runs 60
        /// frames; in Unity deltaTime is the measured length of the last frame.
        /// </summary>
        public static float deltaTime { get { return 1f / 60f; } }
    }

    public static class Application
    {
        public static string version { get; set; } = "1.0";
        public static int loadedLevel { get { return Engine.loadedLevel; } }
        public static void LoadLevel(int index) { Engine.pendingLevel = index; }
        /// <summary>
        /// Here this only calls OnApplicationQuit on awoken behaviours and sets the flag that stops
        /// the host's loops; in Unity it shuts the player down.
        /// </summary>
        public static void Quit() { Engine.Quit(); }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // The fullscreen argument is ignored, unlike Unity; only a changed size is stored, and
            // it calls OnRectTransformDimensionsChange on every awoken behaviour.
            if (width == Screen.width && height == Screen.height) return;
            Screen.width = width;
            Screen.height = height;
            Engine.Resized();
        }
    }

    public static class Input
    {
        public static bool multiTouchEnabled { get; set; } = true;
        /// <summary>
        /// True only during the one frame run after the host's key command, since Frame clears the
        /// set at its end; Unity reports real key releases.
        /// </summary>
        public static bool GetKeyUp(KeyCode key) { return Engine.keysUp.Contains(key); }
    }

    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);

        public static Camera main
        {
            get
            {
                // Takes the first active object named Main Camera in hierarchy order; Unity's
                // Camera.main returns the first enabled camera tagged MainCamera, whatever its
                // name.
                foreach (var go in Engine.All())
                    if (go.name == "Main Camera" && go.activeInHierarchy && go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
                return null;
            }
        }
    }
}
