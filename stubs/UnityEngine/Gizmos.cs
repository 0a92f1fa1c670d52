// Stand-in for Unity's Gizmos, written for this project; not Unity's code. It draws nothing.
namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color;
        public static void DrawCube(Vector3 center, Vector3 size) { }
    }
}
