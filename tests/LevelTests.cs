/*
 * Checks the level controller, healthbar and menu: how a flag or a death ends the level, how
 * bullet hits cost health and push the player, which sprite the healthbar shows, and what the menu
 * buttons do. Scene changes are read back through SceneManager's active index.
 */
using UnityEngine.SceneManagement;

public class LevelTests : SceneTest
{
    readonly LevelController player;

    public LevelTests()
    {
        player = level.player.GetComponent<LevelController>();
        Frame();
    }

    static int ActiveScene => SceneManager.GetActiveScene().buildIndex;

    [Fact]
    public void FlagEndsTheLevelAndLoadsTheNextASecondLaterKeepingOnlyThePersistentObject()
    {
        var persistent = new GameObject("Persistent");
        persistent.AddComponent<DontDestroyOnLoad>();
        Frame();
        Level.Trigger(level.player, level.flag);
        Assert.Equal(new[] { "End" }, player.transitionCircle.triggers);
        // The load comes between 0.5 s and 1.1 s after the flag, and only the persistent object
        // survives it.
        Run(0.5f);
        Assert.Equal(1, ActiveScene);
        Run(0.6f);
        Assert.Equal(2, ActiveScene);
        Assert.Equal(new[] { persistent }, Engine.objects);
    }

    [Fact]
    public void BulletHitsCostHealthAndKnockBackAndDeathReloadsTheLevel()
    {
        GameObject Bullet()
        {
            var bullet = GameObject.Instantiate(level.turret.GetComponent<EnemyStaticTurret>().bullet, new Vector3(0, 0, 0), Quaternion.identity);
            bullet.GetComponent<Rigidbody2D>().velocity = new(8, 0);
            return bullet;
        }
        var body = level.player.GetComponent<Rigidbody2D>();
        Level.Trigger(Bullet(), level.player);
        Assert.Equal(2, player.health);
        // A bullet moving at (8, 0) pushes the player at (2, 0), a quarter of its speed; the
        // trigger and the collision count alike.
        Near(2, 0, body.velocity);
        body.velocity = new(0, 0);
        Level.Collide(Bullet(), level.player);
        Assert.Equal(1, player.health);
        Near(2, 0, body.velocity);
        Assert.Equal(new[] { "Shot", "Shot" }, player.cameraShake.triggers);
        Assert.Empty(player.transitionCircle.triggers);
        // The third hit leaves health 0, so the level ends and scene 1 is loaded again without the
        // old player.
        Level.Trigger(Bullet(), level.player);
        Assert.Equal(new[] { "End" }, player.transitionCircle.triggers);
        Run(1.1f);
        Assert.Equal(1, ActiveScene);
        Assert.DoesNotContain(level.player, Engine.objects);
    }

    [Fact]
    public void HealthbarShowsThreeToZeroHearts()
    {
        var bar = level.healthbar.GetComponent<Healthbar>();
        // Health outside 0 to 3, such as 4 or -1, shows zero hearts.
        foreach (var (health, hearts) in new[] { (3, bar.threeHearts), (2, bar.twoHearts), (1, bar.oneHeart), (0, bar.zeroHearts), (4, bar.zeroHearts), (-1, bar.zeroHearts) })
        {
            player.health = health;
            Frame();
            Assert.Equal(hearts, level.healthbar.GetComponent<SpriteRenderer>().sprite);
        }
    }

    [Fact]
    public void MenuSwapsPanelsAndPlayLoadsTheNextScene()
    {
        SceneManager.LoadScene(0);
        // Frame 0 carries out the load, clearing the level's objects before the menu is built.
        Engine.Frame(0);
        var menu = new Menu();
        menu.ui.toCredits();
        Assert.Equal((false, true), (menu.mainMenu.activeSelf, menu.credits.activeSelf));
        menu.ui.toMenu();
        Assert.Equal((true, false), (menu.mainMenu.activeSelf, menu.credits.activeSelf));
        menu.ui.Play();
        Frame();
        Assert.Equal(1, ActiveScene);
    }
}
