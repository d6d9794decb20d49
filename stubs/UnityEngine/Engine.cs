// Stand-in for the Unity player loop and scene manager (UnityEngine, UnityEngine.SceneManagement).
// One frame is one fixed step of 0.02 s: pending Starts, 2D contacts and FixedUpdate, Update,
// coroutines and tweens, delayed calls (destroys among them), then a pending scene load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Behaviour> behaviours = new List<Behaviour>();
        internal static bool makingPrefab;
        internal static int holding;
        static List<Coroutine> coroutines = new List<Coroutine>();
        static List<Func<bool>> tweens = new List<Func<bool>>();
        static List<KeyValuePair<float, Action>> later = new List<KeyValuePair<float, Action>>();
        static Dictionary<string, KeyValuePair<int, Action>> scenes = new Dictionary<string, KeyValuePair<int, Action>>();
        static Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();
        internal static string pendingScene;
        internal static Scene activeScene;
        internal static int frame;

        /// <summary>Exceptions thrown by scripts; Unity logs them and plays on.</summary>
        public static List<Exception> errors = new List<Exception>();
        public static bool quitRequested;

        public static void RegisterScene(string name, int buildIndex, Action build)
        {
            scenes[name] = new KeyValuePair<int, Action>(buildIndex, build);
        }

        /// <summary>The scene's top-level objects, in the order they were made.</summary>
        public static List<GameObject> Roots()
        {
            return objects.Where(g => g && g.transform.parent == null).ToList();
        }

        internal static bool HasScene(string name) { return scenes.ContainsKey(name); }

        internal static string SceneName(int buildIndex)
        {
            return scenes.First(s => s.Value.Key == buildIndex).Key;
        }

        /// <summary>Makes a GameObject kept outside the loaded scene, as a prefab asset is.</summary>
        public static GameObject Prefab(string name, params Type[] types)
        {
            makingPrefab = true;
            GameObject go = new GameObject(name, types);
            makingPrefab = false;
            return go;
        }

        /// <summary>Unloads the current scene and builds the named one at once.</summary>
        public static void LoadScene(string name)
        {
            pendingScene = null;
            foreach (GameObject go in objects.Where(g => g.transform.parent == null).ToList()) DestroyNow(go);
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            tweens.Clear();
            later.Clear();
            activeScene = new Scene(name, scenes[name].Key);
            holding++;
            try { scenes[name].Value(); }
            finally { holding--; }
            foreach (GameObject root in objects.Where(g => g.transform.parent == null).ToList()) Activate(root);
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count && !quitRequested; i++) Frame();
        }

        public static void Frame()
        {
            frame++;
            Time.Advance();
            foreach (Behaviour b in behaviours.ToList())
            {
                if (b.awoken && !b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            // Physics2D.Step runs here before FixedUpdate, while Unity calls FixedUpdate first and
            // then steps physics and sends the collision and trigger messages.
            Physics2D.Step();
            Each("FixedUpdate");
            // This loop has no LateUpdate pass, so a script's LateUpdate is not called by it,
            // unlike Unity, which calls LateUpdate every frame after Update and after the
            // coroutines resumed by yield null.
            Each("Update");
            foreach (Coroutine co in coroutines.ToList()) Resume(co);
            coroutines.RemoveAll(c => c.done);
            foreach (Func<bool> tween in tweens.ToList()) if (!Run(tween)) tweens.Remove(tween);
            foreach (var call in later.Where(l => l.Key <= Time.time + 0.0001f).ToList())
            {
                later.Remove(call);
                Run(() => { call.Value(); return true; });
            }
            Input.EndFrame();
            if (pendingScene != null) LoadScene(pendingScene);
        }

        /// <summary>Sends a message to every active script, as the player does for OnApplicationPause.</summary>
        public static void SendToAll(string message, object value)
        {
            foreach (Behaviour b in behaviours.ToList()) if (b.isActiveAndEnabled) Call(b, message, value);
        }

        static void Each(string message)
        {
            foreach (Behaviour b in behaviours.ToList()) if (b.started && b.isActiveAndEnabled) Call(b, message);
        }

        internal static void Later(float delay, Action action)
        {
            later.Add(new KeyValuePair<float, Action>(Time.time + delay, action));
        }

        internal static void AddTween(Func<bool> step) { tweens.Add(step); }

        static bool Run(Func<bool> step)
        {
            try { return step(); }
            catch (Exception e) { Report(e); return false; }
        }

        static void Report(Exception e)
        {
            if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            errors.Add(e);
            Debug.Log("Exception: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        static MethodInfo[] Methods(Type type, string name)
        {
            string key = type.FullName + "." + name;
            if (!methods.TryGetValue(key, out MethodInfo[] found))
            {
                List<MethodInfo> list = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && m.GetParameters().Length <= 1 && list.All(o => o.GetBaseDefinition() != m.GetBaseDefinition())));
                methods[key] = found = list.ToArray();
            }
            return found;
        }

        /// <summary>Calls the named method of a script, with the value when it takes one.</summary>
        internal static bool Call(Behaviour b, string name, object value = null)
        {
            MethodInfo m = Methods(b.GetType(), name).FirstOrDefault();
            if (m == null) return false;
            try
            {
                object result = m.Invoke(b, m.GetParameters().Length == 1 ? new[] { value } : null);
                if (result is IEnumerator routine && b is MonoBehaviour mb) StartCoroutine(mb, routine);
            }
            catch (Exception e) { Report(e); }
            return true;
        }

        internal static bool Send(GameObject go, string name, object value)
        {
            bool any = false;
            foreach (Behaviour b in go.components.OfType<Behaviour>().ToList()) any |= Call(b, name, value);
            return any;
        }

        // ---- lifecycle

        internal static void Added(Behaviour b)
        {
            if (!b.gameObject.inScene) return;
            behaviours.Add(b);
            if (holding == 0 && b.gameObject.activeInHierarchy) Wake(b);
        }

        static void Wake(Behaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.isActiveAndEnabled) Call(b, "OnEnable");
        }

        internal static void Activate(GameObject root)
        {
            foreach (Behaviour b in Tree(root).ToList())
                if (!b.awoken && b.gameObject.activeInHierarchy && !b.destroyed) Wake(b);
        }

        static IEnumerable<Behaviour> Tree(GameObject go)
        {
            foreach (Behaviour b in go.components.OfType<Behaviour>()) yield return b;
            foreach (Transform child in go.transform.children.ToList())
                foreach (Behaviour b in Tree(child.gameObject)) yield return b;
        }

        internal static List<Behaviour> Live(GameObject go)
        {
            return Tree(go).Where(b => b.isActiveAndEnabled).ToList();
        }

        internal static void ActiveChanged(GameObject go, List<Behaviour> before)
        {
            if (holding > 0 || !go.inScene) return;
            foreach (Behaviour b in Tree(go).ToList())
            {
                bool now = b.isActiveAndEnabled;
                if (before.Contains(b) && !now) Disabled(b);
                else if (!before.Contains(b) && b.gameObject.activeInHierarchy && (now || !b.awoken)) Wake(b);
            }
        }

        internal static void EnabledChanged(Behaviour b, bool was)
        {
            if (holding > 0 || !b.gameObject.inScene || !b.awoken) return;
            if (was && !b.isActiveAndEnabled) Call(b, "OnDisable");
            else if (!was && b.isActiveAndEnabled) Call(b, "OnEnable");
        }

        static void Disabled(Behaviour b)
        {
            if (!b.awoken) return;
            Call(b, "OnDisable");
            StopCoroutines(b);
        }

        internal static void MoveTree(GameObject go, bool inScene)
        {
            go.inScene = inScene;
            if (inScene) objects.Add(go); else objects.Remove(go);
            foreach (Behaviour b in go.components.OfType<Behaviour>())
                if (inScene) behaviours.Add(b); else behaviours.Remove(b);
            foreach (Transform child in go.transform.children) MoveTree(child.gameObject, inScene);
            if (inScene && holding == 0) Activate(go);
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                foreach (Behaviour b in Tree(go).ToList()) DestroyNow(b);
                foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                go.transform.parent?.children.Remove(go.transform);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Behaviour b)
            {
                if (b.isActiveAndEnabled) Disabled(b);
                if (b.awoken) Call(b, "OnDestroy");
                b.destroyed = true;
                behaviours.Remove(b);
                b.gameObject.components.Remove(b);
            }
            else if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        // ---- coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(Behaviour owner)
        {
            foreach (Coroutine co in coroutines.Where(c => c.owner == (Object)owner)) co.done = true;
        }

        static void Resume(Coroutine co)
        {
            if (co.done) return;
            if (!co.owner || !co.owner.gameObject.activeInHierarchy) { co.done = true; return; }
            if (co.frame == frame) return;
            if (co.waiting != null && !co.waiting()) return;
            Advance(co);
        }

        static void Advance(Coroutine co)
        {
            co.waiting = null;
            co.frame = frame;
            while (co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Report(e); co.done = true; return; }
                if (!moved) { co.stack.Pop(); continue; }
                object current = top.Current;
                if (current is IEnumerator inner) { co.stack.Push(inner); continue; }
                if (current is WaitForSeconds w)
                {
                    float until = Time.time + w.seconds - 0.0001f;
                    co.waiting = () => Time.time >= until;
                }
                else if (current is WWW www) co.waiting = www.Wait;
                else if (current is Coroutine other) co.waiting = () => other.done;
                // Any other yielded object, null included, resumes on the next frame, whereas
                // Unity resumes a WaitForEndOfFrame at the end of the same frame.
                return;
            }
            co.done = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; private set; }
        public int buildIndex { get; private set; }
        public Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            if (Engine.HasScene(sceneName)) Engine.pendingScene = sceneName;
            else Debug.Log("Scene '" + sceneName + "' couldn't be loaded: it is not in the build");
        }
        /// <summary>
        /// A build index with no registered scene makes First throw InvalidOperationException,
        /// unlike the string overload above and unlike Unity, which logs an error and loads
        /// nothing.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) { Engine.pendingScene = Engine.SceneName(sceneBuildIndex); }
        public static Scene GetActiveScene() { return Engine.activeScene; }
    }
}
