// Stand-in for Unity's CanvasRenderer, written for this project; not Unity's code. It keeps its alpha.
namespace UnityEngine
{
    public class CanvasRenderer : Component
    {
        float alpha = 1f;

        public void SetAlpha(float alpha) => this.alpha = alpha;
        public float GetAlpha() => alpha;
    }
}
