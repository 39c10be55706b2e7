// Stand-in for Unity's scene manager (UnityEngine.SceneManagement), which can't be had here: the load
// takes effect at the end of the frame, when Host builds the named scene.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Host.pendingScene = sceneName;
        }
    }
}
