// Stand-in for Unity's SceneManager, written for this project; not Unity's code.
// LoadScene takes effect at the end of the frame: every root object not kept by DontDestroyOnLoad
// goes, the scene becomes active and sceneLoaded is raised, where a host builds that scene.
using System;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static Scene active;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;

        public static Scene GetActiveScene() => active;

        internal static void Loaded(string sceneName)
        {
            active = new Scene(sceneName);
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            active = new Scene(null);
            sceneLoaded = null;
        }
    }
}
