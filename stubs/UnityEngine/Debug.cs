// Stand-in for Unity's Debug, written for this project; not Unity's code.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }
}
