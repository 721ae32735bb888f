// Stand-in for Unity's scene manager: records the scene asked for.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static int? requestedScene;

    public static void LoadScene(int sceneBuildIndex)
    {
        requestedScene = sceneBuildIndex;
    }
}
