// Stand-in for Unity's JsonUtility, written for this project; not Unity's code.
// The public and [SerializeField] instance fields of type int, float, bool, string and
// one-dimensional arrays of these; statics and multi-dimensional arrays are left out.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        static readonly Type[] Plain = { typeof(int), typeof(float), typeof(bool), typeof(string) };

        static IEnumerable<FieldInfo> Fields(object obj)
        {
            foreach (FieldInfo f in Serialized.Fields(obj.GetType()))
            {
                Type type = f.FieldType.IsArray && f.FieldType.GetArrayRank() == 1 ? f.FieldType.GetElementType() : f.FieldType;
                if (Array.IndexOf(Plain, type) >= 0) yield return f;
            }
        }

        public static string ToJson(object obj)
        {
            var values = new Dictionary<string, object>();
            foreach (FieldInfo f in Fields(obj)) values[f.Name] = f.GetValue(obj);
            return JsonSerializer.Serialize(values);
        }

        /// <summary>Sets only the fields present in the JSON.</summary>
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            using JsonDocument doc = JsonDocument.Parse(json);
            foreach (FieldInfo f in Fields(objectToOverwrite))
                if (doc.RootElement.TryGetProperty(f.Name, out JsonElement value))
                    f.SetValue(objectToOverwrite, value.Deserialize(f.FieldType));
        }
    }
}
