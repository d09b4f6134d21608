/// <summary>
/// Checks the generator's Destructable against pellet hits: Hit copies one of the gun's pellet
/// prefabs, lets a frame pass, collides it with the generator and compares health, state, sprite
/// and collider with the expected values.
/// </summary>
public class DestructableTests : SceneTest
{
    readonly Destructable generator;

    public DestructableTests()
    {
        generator = level.generator.GetComponent<Destructable>();
        Frame();
    }

    // A copy of one of the gun's pellets flies for a frame and hits the generator, which then shows its
    // health and state.
    void Hit(bool repair, int health, bool repaired, int layer = 9)
    {
        var gun = level.gun.GetComponent<GrepairGun>();
        var pellet = GameObject.Instantiate(repair ? gun.repairShot : gun.destroyShot, new Vector3(0, 0, 0), Quaternion.identity);
        // Layer 9 is the pellets' own; the second test uses 0 to show that a hit from another
        // layer changes nothing.
        pellet.layer = layer;
        Frame();
        Level.Collide(pellet, level.generator);
        Assert.Equal((health, repaired), (generator.health, generator.isRepaired));
        Assert.Equal(repaired ? generator.repairedSprite : generator.destroyedSprite, level.generator.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(repaired ? generator.collisionWhenRepaired : generator.collisionWhenDestroyed, level.generator.GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void DestroyPelletWrecksAndRepairPelletMends()
    {
        Hit(repair: false, -1, false);
        Hit(repair: true, 1, true);
    }

    [Fact]
    public void HealthStaysInBoundsAndOnlyAllowedFlipsFromLayer9Happen()
    {
        // Expected path: health stays within -1 to 1; a wrecking hit from 1 lands at -1 when
        // destroying is allowed but at 0, still repaired, when not; with repairing barred, health
        // climbs to 1 while the generator stays wrecked.
        Hit(repair: true, 1, true);
        Hit(repair: false, 1, true, layer: 0);
        generator.canBeDestroyed = false;
        Hit(repair: false, 0, true);
        Hit(repair: true, 1, true);
        generator.canBeDestroyed = true;
        Hit(repair: false, -1, false);
        Hit(repair: false, -1, false);
        generator.canBeRepaired = false;
        Hit(repair: true, 0, false);
        Hit(repair: true, 1, false);
        Hit(repair: false, 0, false);
    }

    [Fact]
    public void ObjectDestroyedWhenWreckedIsGoneAfterTheFrame()
    {
        generator.destroyWhenDestroyed = true;
        Hit(repair: false, -1, false);
        // Destroy only marks the object; Engine.Frame removes it at the frame's end.
        Assert.Contains(level.generator, Engine.objects);
        Frame();
        Assert.DoesNotContain(level.generator, Engine.objects);
    }

    [Fact]
    public void GeneratorAnimatorAndPowerFollowHealth()
    {
        var animator = level.generator.GetComponent<Animator>();
        var script = level.generator.GetComponent<GeneratorScript>();
        Assert.Equal((1, 0), ((int)animator.parameters["Health"], script.power));
        Hit(repair: false, -1, false);
        Frame();
        Assert.Equal((-1, -2), ((int)animator.parameters["Health"], script.power));
    }
}
