// Stand-in for Unity's scene manager: the scene is replaced at the end of the frame.

namespace UnityEngine.SceneManagement;

public struct Scene
{
    public int buildIndex;
}

public static class SceneManager
{
    public static void LoadScene(int sceneBuildIndex) => Engine.loadScene = sceneBuildIndex;
    public static Scene GetActiveScene() => new() { buildIndex = Engine.activeScene };
}
