// Stand-in for the CrossPlatformInputManager of Unity's Standard Assets, written for this project;
// not their code. The host (or an on-screen ButtonHandler) sets buttons and axes; scripts read them.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly HashSet<string> buttons = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        static CrossPlatformInputManager()
        {
            Engine.Resetting += () => { buttons.Clear(); axes.Clear(); };
        }

        public static bool GetButton(string name) => buttons.Contains(name);
        public static float GetAxis(string name) => axes.TryGetValue(name, out float value) ? value : 0f;

        public static void SetButtonDown(string name) => buttons.Add(name);
        public static void SetButtonUp(string name) => buttons.Remove(name);
        public static void SetAxis(string name, float value) => axes[name] = value;
    }
}
