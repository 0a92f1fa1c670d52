// Stand-in for Unity's Component, written for this project; not Unity's code.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);

        /// <summary>A copy of this engine component's state for Instantiate.</summary>
        internal virtual Component CopyState() => (Component)MemberwiseClone();
    }
}
