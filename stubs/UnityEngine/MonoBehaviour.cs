// Stand-in for Unity's MonoBehaviour, written for this project; not Unity's code.
// Messages, Invoke and coroutines find the behaviour's own methods by name, private ones too.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
            return methods[(type, name)] = found;
        }

        /// <summary>Calls the named method if this behaviour has one; a returned IEnumerator runs as a coroutine.</summary>
        internal void Call(string name, object arg = null)
        {
            MethodInfo m = Find(GetType(), name);
            if (m == null) return;
            object result;
            // An exception from the method reaches the caller with its own stack trace. Unity
            // would log it and carry on with the rest of the frame.
            try { result = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
            if (result is IEnumerator routine) StartCoroutine(routine);
        }

        internal void Wake()
        {
            awoken = true;
            Call("Awake");
            if (enabled && !destroyed && gameObject.activeInHierarchy) Call("OnEnable");
        }

        public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Invocation(this, methodName, Engine.time + time));

        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);

        public Coroutine StartCoroutine(IEnumerator routine) => Start(routine, null);

        public Coroutine StartCoroutine(string methodName) =>
            Find(GetType(), methodName)?.Invoke(this, null) is IEnumerator routine ? Start(routine, methodName) : null;

        Coroutine Start(IEnumerator routine, string byName)
        {
            var c = new Coroutine(this, routine, byName);
            Engine.coroutines.Add(c);
            c.Advance();
            return c;
        }

        /// <summary>Stops only the coroutines started by that name.</summary>
        public void StopCoroutine(string methodName) => Engine.coroutines.RemoveAll(c => c.owner == this && c.byName == methodName);
        public void StopAllCoroutines() => Engine.coroutines.RemoveAll(c => c.owner == this);

        public static void print(object message) => Debug.Log(message);
    }
}
