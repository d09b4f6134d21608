using UnityEngine.SceneManagement;

// The engine's scene is one for the whole process, so tests take turns with it.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts in an empty scene 1 and builds the level as the example does.
public abstract class SceneTest
{
    protected readonly Level level;

    protected SceneTest()
    {
        Engine.objects.Clear();
        SceneManager.LoadScene(1);
        Engine.Frame(0);
        level = new Level();
    }

    protected static void Frame() => Engine.Frame(1 / 60f);

    protected static void Run(float seconds)
    {
        for (int frame = 0; frame < Math.Round(seconds * 60); frame++) Frame();
    }

    protected static void Near(float x, float y, Vector2 actual)
    {
        Assert.Equal(x, actual.x, 2);
        Assert.Equal(y, actual.y, 2);
    }
}
