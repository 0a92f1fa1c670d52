// Stand-in for Unity's AudioListener, written for this project; not Unity's code.
namespace UnityEngine
{
    public static class AudioListener
    {
        public static bool pause;
    }
}
