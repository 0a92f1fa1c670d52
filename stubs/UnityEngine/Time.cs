// Stand-in for Unity's Time, written for this project; not Unity's code. A frame is 0.02 s of scaled time.
namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float time => (float)Engine.time;
        public static float deltaTime => Engine.FrameSeconds * timeScale;
        public static float fixedDeltaTime => Engine.FrameSeconds;
    }
}
