// Stand-in for Unity's UnityEngine.Object, written for this project; not Unity's code.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public override bool Equals(object other) => other is Object o ? this == o : base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj) Engine.QueueDestroy(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // A child here keeps its root hierarchy, while Unity applies this only to root objects
            // and their components.
            if (go) go.transform.root.gameObject.keptOnLoad = true;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // A null original fails here with a NullReferenceException, as does any Object that is
            // neither a GameObject nor a Component; Unity throws ArgumentException for null and
            // can clone other Objects.
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            GameObject copy = Clone(source, position, rotation);
            if (original is GameObject) return copy as T;
            return copy.GetComponent(original.GetType()) as T;
        }

        static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, null, map);
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = position;
            copy.transform.rotation = rotation;
            foreach (var pair in map)
                if (pair.Value is MonoBehaviour behaviour) CopyFields(pair.Key, behaviour, map);
            Engine.Activate(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, false) { tag = source.tag, layer = source.layer };
            copy.activeSelfValue = source.activeSelf;
            map[source] = copy;
            foreach (Component c in source.components)
            {
                Component twin = c is MonoBehaviour ? (Component)Activator.CreateInstance(c.GetType()) : c.CopyState();
                twin.gameObject = copy;
                if (twin is MonoBehaviour m) m.enabledValue = ((Behaviour)c).enabled;
                if (c is Transform)
                {
                    copy.components[0] = twin;
                    copy.transform = (Transform)twin;
                    copy.transform.parentValue = parent;
                    parent?.children.Add(copy.transform);
                }
                else copy.components.Add(twin);
                map[c] = twin;
            }
            foreach (Transform child in source.transform.children)
                CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        /// <summary>Copies the serialized fields, pointing references to the original's own objects at the copy's.</summary>
        static void CopyFields(Object from, MonoBehaviour to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in Serialized.Fields(from.GetType()))
            {
                object value = f.GetValue(from);
                // Only one-dimensional arrays are copied, so a List or nested serializable object
                // stays shared with the original; Unity gives the clone its own copy.
                if (value is Array array && array.Rank == 1)
                {
                    var twin = (Array)array.Clone();
                    for (int i = 0; i < twin.Length; i++) twin.SetValue(Mapped(twin.GetValue(i), map), i);
                    value = twin;
                }
                f.SetValue(to, Mapped(value, map));
            }
        }

        static object Mapped(object value, Dictionary<Object, Object> map) =>
            value is Object o && map.TryGetValue(o, out Object twin) ? twin : value;

        public override string ToString() => name;
    }
}
