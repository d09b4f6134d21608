/// <summary>
/// Checks the enemy scripts in a fresh level: when and where turret bullets spawn, how fast and
/// which way they fly, what ends them, and how the grounded enemy follows the player.
/// </summary>
public class EnemyTests : SceneTest
{
    [Fact]
    public void TurretFiresOnItsFirstFrameThenEvery2625Seconds()
    {
        Frame();
        var bullet = Assert.Single(Level.All<BulletStatic>());
        Assert.Equal(level.turret.GetComponent<EnemyStaticTurret>().endOfBarrell.transform.position, bullet.transform.position);
        // 2.55 s after the first shot stays under the 2.625 s interval; 0.1 s more passes it, so a
        // second bullet appears.
        Run(2.55f);
        Assert.Single(Level.All<BulletStatic>());
        Run(0.1f);
        Assert.Equal(2, Level.All<BulletStatic>().Count);
    }

    [Theory]
    [InlineData(0, 0, 13)]
    [InlineData(270, -13, 0)]
    [InlineData(90, 0, -13)]
    [InlineData(180, 13, 0)]
    [InlineData(-0.001f, 0, 13)]
    public void TurretBulletFliesByItsTurretsPivotsAngle(float angle, float x, float y)
    {
        // A copied turret with its pivot at 180 degrees fires too; its bullet comes second in All,
        // because its turret is later in Engine.objects.
        var second = GameObject.Instantiate(level.turret, default, default).GetComponent<EnemyStaticTurret>();
        second.rotationPivot = GameObject.Instantiate(level.pivot, default, Quaternion.Euler(0, 0, 180));
        // Bullet speed is 13; -0.001 degrees reads back as about 359.999 from localEulerAngles and
        // must fly straight up like 0.
        level.pivot.transform.rotation = Quaternion.Euler(0, 0, angle);
        Run(2 / 60f);
        var bullets = Level.All<BulletStatic>();
        Assert.Equal(new Vector2(x, y), bullets[0].GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(new Vector2(13, 0), bullets[1].GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void TurretBulletKeepsItsVelocityAtOtherAnglesAndEndsOnPlayerOrWall()
    {
        level.pivot.transform.rotation = Quaternion.Euler(0, 0, 45);
        Frame();
        var bullet = Level.All<BulletStatic>()[0];
        bullet.GetComponent<Rigidbody2D>().velocity = new(1, 2);
        Frame();
        Assert.Equal(new Vector2(1, 2), bullet.GetComponent<Rigidbody2D>().velocity);
        Level.Trigger(bullet.gameObject, level.flag);
        Frame();
        Assert.Contains(bullet.gameObject, Engine.objects);
        // Only a wall-tagged object ends the bullet; the untagged flag does not.
        level.flag.tag = "Wall";
        Level.Trigger(bullet.gameObject, level.flag);
        Frame();
        Assert.DoesNotContain(bullet.gameObject, Engine.objects);
    }

    [Fact]
    public void AimedBulletFliesTowardWhereThePlayerWasAndEndsOnThePlayer()
    {
        level.aimedTurret.GetComponent<EnemyStaticTurret>().endOfBarrell.transform.position = new(0, 0, 0);
        level.player.transform.position = new(3, 4, 0);
        Run(2 / 60f);
        var bullet = Level.All<Bullet>()[0];
        level.player.transform.position = new(-5, 0, 0);
        Frame();
        // (3, 4) is 5 away, so 13 along it gives (7.8, 10.4); moving the player afterwards changes
        // nothing.
        Near(7.8f, 10.4f, bullet.GetComponent<Rigidbody2D>().velocity);
        Near(0.6f, 0.8f, bullet.transform.right);
        Level.Trigger(bullet.gameObject, level.player);
        Frame();
        Assert.DoesNotContain(bullet.gameObject, Engine.objects);
    }

    [Fact]
    public void GroundedEnemyClosesInAlongXWithin6Units()
    {
        level.player.GetComponent<Rigidbody2D>().velocity = new(3, 4);
        level.enemy.transform.position = new(4, 3, 0);
        Frame();
        // At (4, 3) the enemy is 5 from the player at the origin and moves 8 units a second along
        // x only; the expected 5 in Velocity equals the length of the player's velocity (3, 4).
        Assert.Equal(4 - 8 / 60f, level.enemy.transform.position.x, 4);
        Assert.Equal(3, level.enemy.transform.position.y);
        Assert.Equal(5f, level.enemy.GetComponent<Animator>().parameters["Velocity"]);
        level.enemy.transform.position = new(7, 0, 0);
        Frame();
        Assert.Equal(7, level.enemy.transform.position.x);
    }
}
