// Part of the Unity stand-in, written for this project; not Unity's code: the fields that Unity
// serializes on a script (public or [SerializeField], not static), as the scene file and
// Instantiate see them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    static class Serialized
    {
        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.GetCustomAttribute<SerializeField>() != null) && !f.IsInitOnly) yield return f;
        }

        /// <summary>A serialized string is never null in Unity: a new script's read as empty.</summary>
        internal static void EmptyStrings(object script)
        {
            foreach (FieldInfo f in Fields(script.GetType()))
                if (f.FieldType == typeof(string) && f.GetValue(script) == null) f.SetValue(script, "");
        }
    }
}
