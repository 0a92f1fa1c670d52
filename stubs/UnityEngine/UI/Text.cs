// Stand-in for Unity's UI Text, written for this project; not Unity's code. It keeps its text and colour.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }
}
