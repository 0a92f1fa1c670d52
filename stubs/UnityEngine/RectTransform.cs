// Stand-in for Unity's RectTransform, written for this project; not Unity's code.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }
}
