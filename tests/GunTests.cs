/// <summary>
/// Checks the repair gun with the cursor at (3, 3), which with the camera at the origin puts it 45
/// degrees up and right of the gun. Release is a single click and frame, since the engine clears
/// the release at the frame's end.
/// </summary>
public class GunTests : SceneTest
{
    readonly GrepairGun gun;

    public GunTests()
    {
        gun = level.gun.GetComponent<GrepairGun>();
        Input.mousePosition = new(3, 3, 0);
        Frame();
    }

    static void Release()
    {
        Input.releasedButton = 0;
        Frame();
    }

    [Fact]
    public void GunAimsAtTheCursorAndShowsTheNextShot()
    {
        Assert.Equal(45, level.gun.transform.localEulerAngles.z, 3);
        Assert.Equal(Level.repairColour, gun.pelletIndicator.color);
    }

    [Fact]
    public void ReleaseShootsARepairPelletAndKnocksThePlayerBack()
    {
        Release();
        var pellet = Assert.Single(Level.All<RepairPellet>());
        Assert.True(pellet.isRepair);
        Assert.Equal(gun.barrelEnd.position, pellet.transform.position);
        Assert.Equal(45, pellet.transform.localEulerAngles.z, 3);
        Frame();
        // 10 units a second at 45 degrees is (7.07, 7.07); the player is pushed half as fast the
        // other way.
        Near(7.07f, 7.07f, pellet.GetComponent<Rigidbody2D>().velocity);
        Near(-3.54f, -3.54f, gun.playerRigidbody.velocity);
        Assert.Equal(new[] { gun.repairShotAudio }, level.gun.GetComponent<AudioSource>().played);
        Assert.Equal(new[] { "Gunshot" }, gun.playerAnimator.triggers);
        Assert.Equal(new[] { "Shot" }, gun.cameraShakeAnimator.triggers);
        Assert.Equal(Level.cooldownColour, gun.pelletIndicator.color);
    }

    [Fact]
    public void NoShotDuringTheCooldownOrWithCanShootOffThenADestroyShot()
    {
        var played = level.gun.GetComponent<AudioSource>().played;
        Release();
        // The click at 0.5 s falls in the cooldown; by 1.1 s the indicator has turned to the
        // destroy colour.
        Run(0.5f);
        Release();
        Assert.Single(played);
        Run(0.6f);
        Assert.Equal(Level.destroyColour, gun.pelletIndicator.color);
        gun.canShoot = false;
        Release();
        Assert.Single(played);
        gun.canShoot = true;
        Release();
        Assert.Equal(gun.destroyShotAudio, played[1]);
        Assert.False(Level.All<RepairPellet>()[^1].isRepair);
        // -7.07 is twice the first knock-back of -3.54.
        Near(-7.07f, -7.07f, gun.playerRigidbody.velocity);
    }

    [Fact]
    public void PelletFliesFadesInItsLastSecondAndDespawns()
    {
        var pellet = GameObject.Instantiate(gun.repairShot, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 45));
        pellet.GetComponent<RepairPellet>().bulletDespawnTime = 2;
        Run(0.5f);
        Assert.Equal(1, pellet.GetComponent<SpriteRenderer>().color.a);
        Run(1);
        // With a 2 s life, at 1.5 s the pellet is halfway through its last second: alpha 0.5 and
        // scale 0.75.
        Assert.Equal(0.5f, pellet.GetComponent<SpriteRenderer>().color.a, 2);
        Assert.Equal(0.75f, pellet.transform.localScale.x, 2);
        Assert.Contains(pellet, Engine.objects);
        Run(0.55f);
        Assert.DoesNotContain(pellet, Engine.objects);
    }

    [Fact]
    public void PelletImpactSlowsAndEndsItButLayer8IsPassedOver()
    {
        var pellet = GameObject.Instantiate(gun.destroyShot, new Vector3(0, 0, 0), Quaternion.identity);
        var trail = pellet.GetComponent<TrailRenderer>();
        trail.startColor = new(1, 0, 0, 0.3f);
        var wall = new GameObject("Wall") { layer = 8 };
        Frame();
        Level.Collide(pellet, wall);
        // A layer 8 contact leaves the pellet as it was.
        Near(10, 0, pellet.GetComponent<Rigidbody2D>().velocity);
        Assert.True(trail.emitting);
        wall.layer = 0;
        Level.Collide(pellet, wall);
        // Any other contact cuts its speed to a quarter, stops the trail and the collider, and
        // gives the sprite the trail's colour at full alpha.
        Near(2.5f, 0, pellet.GetComponent<Rigidbody2D>().velocity);
        Assert.False(trail.emitting);
        Assert.False(pellet.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(new Color(1, 0, 0, 1), pellet.GetComponent<SpriteRenderer>().color);
        Run(1.02f);
        Assert.DoesNotContain(pellet, Engine.objects);
    }
}
