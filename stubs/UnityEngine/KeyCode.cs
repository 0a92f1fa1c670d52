// Stand-in for Unity's KeyCode, written for this project; not Unity's code.
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Escape = 27,
        Space = 32,
    }
}
