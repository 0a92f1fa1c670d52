// Stand-in for Unity's Renderer, written for this project; not Unity's code. Nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
    }
}
