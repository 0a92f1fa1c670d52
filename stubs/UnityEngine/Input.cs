// Stand-in for Unity's Input, written for this project; not Unity's code.
// The host presses a key with PressKey; the press lasts one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<string> pressed = new HashSet<string>();

        public static void PressKey(KeyCode key) => pressed.Add(key.ToString().ToLowerInvariant());
        public static void PressKey(string name) => pressed.Add(name);

        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key.ToString().ToLowerInvariant());
        public static bool GetKeyDown(string name) => pressed.Contains(name);

        internal static void EndFrame() => pressed.Clear();
        internal static void Reset() => pressed.Clear();
    }
}
