// Stand-in for Unity's SpriteRenderer, written for this project; not Unity's code.
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public int sortingOrder;
    }
}
