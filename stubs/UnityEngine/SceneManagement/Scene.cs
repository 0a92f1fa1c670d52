// Stand-ins for Unity's Scene and LoadSceneMode, written for this project; not Unity's code.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; }
        public Scene(string name) { this.name = name; }
    }

    public enum LoadSceneMode { Single, Additive }
}
