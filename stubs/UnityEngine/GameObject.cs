// Stand-in for Unity's GameObject, written for this project; not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool asset;
        internal bool keptOnLoad;
        internal bool wasActive;

        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; internal set; }
        public GameObject gameObject => this;

        /// <summary>A RectTransform among the types becomes the object's transform, as on a UI object.</summary>
        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (Type t in components)
            {
                if (t == typeof(RectTransform)) this.components[0] = transform = new RectTransform { gameObject = this };
                else AddComponent(t);
            }
            Engine.Activate(this);
        }

        internal GameObject(string name, bool activate)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
            if (activate) Engine.Activate(this);
        }

        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy => !destroyed && activeSelfValue && !transform.root.gameObject.asset
            && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelfValue = value;
            Engine.Activate(this);
        }

        public bool CompareTag(string t) => tag == t;

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T found && !c.destroyed) return found;
            return default;
        }

        internal Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            if (c is MonoBehaviour) Serialized.EmptyStrings(c);
            components.Add(c);
            if (c is MonoBehaviour m && wasActive) m.Wake();
            return c;
        }

        /// <summary>The first active object of that name, in the scene or kept across loads.</summary>
        public static GameObject Find(string name)
        {
            // Matches the whole name only. Unity's Find also reads a name containing '/' as a path
            // through the hierarchy.
            foreach (GameObject go in Engine.objects.ToArray())
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        /// <summary>Calls the method on every behaviour of this object that has it, as Unity's messages do; an inactive object gets none.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            // A method that no behaviour has is skipped silently here. Unity's default
            // RequireReceiver option logs an error in that case.
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour m && !m.destroyed) m.Call(methodName, value);
        }
    }
}
