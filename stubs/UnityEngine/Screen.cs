// Stand-ins for Unity's Screen and SleepTimeout, written for this project; not Unity's code. The settings are kept.
namespace UnityEngine
{
    public static class Screen
    {
        public static int sleepTimeout;
        public static int width, height;
        public static bool fullScreen;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }
}
