// The host side of the Unity stand-in, written for this project; not Unity's code.
// It runs the frames that Unity's player loop would run: Start for new components, FixedUpdate,
// the physics step, Update, due Invokes and coroutines, destroys, then a pending scene load.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameSeconds = 0.02f;

        internal sealed class Invocation
        {
            internal readonly MonoBehaviour owner;
            internal readonly string method;
            internal readonly double due;
            internal readonly int frame = frameCount;
            internal Invocation(MonoBehaviour owner, string method, double due) { this.owner = owner; this.method = method; this.due = due; }
        }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Invocation> invokes = new List<Invocation>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        static List<Object> destroyQueue = new List<Object>();
        internal static string pendingScene;
        internal static double time;
        internal static int frameCount;

        /// <summary>Raised by Reset, for state kept outside this assembly (the Standard Assets' input).</summary>
        public static event Action Resetting;

        /// <summary>Runs whole frames.</summary>
        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++) Frame();
        }

        /// <summary>Runs the frames that make up this many seconds at one frame per 0.02 s.</summary>
        public static void Run(float seconds) => Step((int)Math.Round(seconds / FrameSeconds));

        /// <summary>Ends everything: objects, time, scene, prefs in memory and input.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            objects = new List<GameObject>();
            invokes = new List<Invocation>();
            coroutines = new List<Coroutine>();
            destroyQueue = new List<Object>();
            pendingScene = null;
            time = 0;
            frameCount = 0;
            Time.timeScale = 1f;
            AudioListener.pause = false;
            SceneManager.Reset();
            PlayerPrefs.Reset();
            Physics2D.Reset();
            Resetting?.Invoke();
            Input.Reset();
        }

        /// <summary>Marks an object as a prefab asset: not in the scene, no lifecycle, no physics, not found by Find.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.asset = true;
            Activate(go);
            return go;
        }

        static void Frame()
        {
            frameCount++;
            time += Time.deltaTime;
            // Runs one FixedUpdate and one physics step per frame, and none while timeScale is 0.
            // Unity instead runs as many fixed steps as the elapsed time calls for, which can be
            // zero or several in one frame.
            if (Time.timeScale > 0)
            {
                RunStarts();
                ForEachBehaviour(b => b.Call("FixedUpdate"));
                Physics2D.Step();
            }
            RunStarts();
            ForEachBehaviour(b => b.Call("Update"));
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.frame >= frameCount || time + 1e-6 < i.due || !invokes.Contains(i)) continue;
                invokes.Remove(i);
                if (!i.owner.destroyed) i.owner.Call(i.method);
            }
            foreach (Coroutine c in coroutines.ToArray())
                if (coroutines.Contains(c) && !c.owner.destroyed && c.Ready) c.Advance();
            while (destroyQueue.Count > 0)
            {
                Object o = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                DestroyNow(o);
            }
            if (pendingScene != null) LoadPending();
            Input.EndFrame();
        }

        static void RunStarts() => ForEachBehaviour(b => { if (!b.started) { b.started = true; b.Call("Start"); } }, false);

        static void ForEachBehaviour(Action<MonoBehaviour> action, bool startedOnly = true)
        {
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour b && !b.destroyed && b.enabled && b.awoken && go.activeInHierarchy && (b.started || !startedOnly))
                        action(b);
        }

        static void LoadPending()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.keptOnLoad && !go.asset && !go.destroyed) DestroyNow(go);
            SceneManager.Loaded(name);
        }

        /// <summary>Runs the lifecycle calls for an object and its children whose active state has changed.</summary>
        internal static void Activate(GameObject go)
        {
            bool now = go.activeInHierarchy;
            if (now && !go.wasActive)
            {
                go.wasActive = true;
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour b && !b.destroyed)
                    {
                        if (!b.awoken) b.Wake();
                        else if (b.enabled) b.Call("OnEnable");
                    }
            }
            else if (!now && go.wasActive)
            {
                go.wasActive = false;
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour b && !b.destroyed)
                    {
                        if (b.enabled && b.awoken) b.Call("OnDisable");
                        coroutines.RemoveAll(r => r.owner == b);
                    }
            }
            foreach (Transform child in go.transform.children.ToArray()) Activate(child.gameObject);
        }

        internal static void QueueDestroy(Object o)
        {
            if (!destroyQueue.Contains(o)) destroyQueue.Add(o);
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray()) DestroyNow(c);
                go.destroyed = true;
                go.transform.parent?.children.Remove(go.transform);
                objects.Remove(go);
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour b)
                {
                    if (b.awoken && b.enabled && c.gameObject.activeInHierarchy) b.Call("OnDisable");
                    if (b.awoken) b.Call("OnDestroy");
                    invokes.RemoveAll(i => i.owner == b);
                    coroutines.RemoveAll(r => r.owner == b);
                }
                c.destroyed = true;
                if (!(c is Transform)) c.gameObject.components.Remove(c);
            }
        }
    }
}
