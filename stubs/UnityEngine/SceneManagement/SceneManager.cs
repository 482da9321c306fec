// Stands in for the Unity engine: UnityEngine.SceneManagement. Loading a scene destroys what is
// not DontDestroyOnLoad at the end of the frame and raises EngineHost.SceneLoaded (start/ builds it).
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { EngineHost.LoadScene(sceneName); }
        public static void LoadScene(int sceneBuildIndex) { EngineHost.LoadScene(EngineHost.SceneName(sceneBuildIndex)); }
    }
}
