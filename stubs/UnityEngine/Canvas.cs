// Stand-in for Unity's Canvas, written for this project; not Unity's code.
namespace UnityEngine
{
    public class Canvas : Behaviour { }
}
