// A plain stand-in for the Unity engine's scene manager. Scenes are not written: the host builds them.
namespace UnityEngine.SceneManagement;

public record struct Scene(int buildIndex);

public static class SceneManager
{
    internal static int active;
    internal static int? loading;
    // Happens at the frame's end: every object not passed to DontDestroyOnLoad leaves.
    public static void LoadScene(int sceneBuildIndex) => loading = sceneBuildIndex;
    public static Scene GetActiveScene() => new(active);
}
