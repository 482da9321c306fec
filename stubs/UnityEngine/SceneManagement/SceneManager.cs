// Stands in for the Unity engine: UnityEngine.SceneManagement. The scripts import the namespace but
// load scenes through Application.LoadLevel, so SceneManager has no members; it keeps the namespace.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}
