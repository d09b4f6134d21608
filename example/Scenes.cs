/*
 * Builds the two scenes by hand as objects and components registered with the stub engine, with
 * each script's references and values set. Menu wires its two panels into the UI script and hides
 * the credits. Level creates every object of the level, sets each script's fields and makes the
 * pellet and bullet prefabs. Level's static helpers also stand in for physics, delivering trigger
 * and collision messages to both objects, and list the scene's components of a kind.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Scene 0: the menu and its two panels, and an object that outlives scene loads.
public class Menu
{
    /// <summary>
    /// Each new GameObject joins Engine.objects at once, so creating a Menu puts these into
    /// whatever scene is active.
    /// </summary>
    public readonly GameObject mainMenu = new("Main Menu"), credits = new("Credits"), persistent = new("Persistent");
    public readonly UI ui = new GameObject("UI").AddComponent<UI>();

    public Menu()
    {
        (ui.mainMenuScreen, ui.creditsScreen) = (mainMenu, credits);
        // Only the main menu shows at first.
        credits.SetActive(false);
        // Only objects in Engine.kept survive a load, which Program's last line checks for this
        // one.
        persistent.AddComponent<DontDestroyOnLoad>();
    }
}

// Scene 1, a level, with every field wired as the editor's scene would wire it. The art is blank placeholders.
public class Level
{
    /// <summary>
    /// Declaration order is the order in Engine.objects, hence the order of Start and Update calls
    /// and of All's lists.
    /// </summary>
    public readonly GameObject camera = Make("Main Camera", tag: "MainCamera"), player = Make("Player", tag: "Player"),
        gun = Make("Gun"), body = Make("Body"), healthbar = Make("Healthbar", -8, 4), transition = Make("Transition Circle"),
        generator = Make("Generator", 5, 5), turret = Make("Static Turret", 0, 6, "Static Turret"),
        pivot = Make("Rotation Pivot", 0, 6, "RotationPivot"), aimedTurret = Make("Aimed Turret", -6, -4),
        enemy = Make("Grounded Enemy", 5, 0, "Enemy"), flag = Make("Level End Flag", 12, 0, layer: 12);
    public static readonly Color repairColour = new(0, 1, 0), destroyColour = new(1, 0, 0), cooldownColour = new(0.5f, 0.5f, 0.5f);

    public Level()
    {
        camera.AddComponent<Camera>();
        camera.AddComponent<KeepCameraRotatedLikeThat>();
        // One Animator serves as both the controller's and the gun's camera shake, so their
        // triggers share one list.
        var shake = camera.AddComponent<Animator>();
        // Trigger hands this collider to whatever the player touches.
        player.AddComponent<BoxCollider2D>();
        var controller = player.AddComponent<LevelController>();
        (controller.levelID, controller.nextLevelID, controller.health) = (1, 2, 3);
        (controller.transitionCircle, controller.cameraShake) = (transition.AddComponent<Animator>(), shake);

        gun.AddComponent<AudioSource>();
        var grepairGun = gun.AddComponent<GrepairGun>();
        (grepairGun.playerRigidbody, grepairGun.playerAnimator) = (player.AddComponent<Rigidbody2D>(), player.AddComponent<Animator>());
        (grepairGun.barrelEnd, grepairGun.cameraShakeAnimator) = (Make("Barrel End", 1, 0).transform, shake);
        grepairGun.pelletIndicator = Make("Pellet Indicator").AddComponent<SpriteRenderer>();
        (grepairGun.repairShotAudio, grepairGun.destroyShotAudio) = (new AudioClip { name = "repair" }, new AudioClip { name = "destroy" });
        (grepairGun.repairIndicator, grepairGun.destroyIndicator, grepairGun.cooldownIndicator) = (repairColour, destroyColour, cooldownColour);
        (grepairGun.repairShot, grepairGun.destroyShot) = (Pellet(true), Pellet(false));
        body.AddComponent<BodyRotation>().gun = gun.transform;

        var hearts = healthbar.AddComponent<Healthbar>();
        healthbar.AddComponent<SpriteRenderer>();
        hearts.player = controller;
        (hearts.threeHearts, hearts.twoHearts, hearts.oneHeart, hearts.zeroHearts) =
            (new Sprite { name = "three hearts" }, new Sprite { name = "two hearts" }, new Sprite { name = "one heart" }, new Sprite { name = "zero hearts" });

        var destructable = generator.AddComponent<Destructable>();
        (destructable.canBeRepaired, destructable.repairedSprite, destructable.destroyedSprite) =
            (true, new Sprite { name = "generator" }, new Sprite { name = "broken generator" });
        generator.AddComponent<GeneratorScript>();
        generator.AddComponent<Animator>();
        generator.AddComponent<SpriteRenderer>();
        generator.AddComponent<BoxCollider2D>();

        // Turns the static turret's pivot 90 degrees about z; the aimed turret keeps its own
        // unturned pivot.
        pivot.transform.rotation = Quaternion.Euler(0, 0, 90);
        Turret(turret, pivot, Prefab<BulletStatic>("Turret Bullet", 11));
        Turret(aimedTurret, Make("Aimed Turret Pivot", -6, -4), Prefab<Bullet>("Aimed Bullet", 11));

        enemy.AddComponent<Rigidbody2D>();
        enemy.AddComponent<Animator>();
        enemy.AddComponent<EnemyGroundedFollow>().player = player;
        flag.AddComponent<BoxCollider2D>();
    }

    /// <summary>
    /// With prefab set, the object never enters Engine.objects, so it gets no frames and neither a
    /// tag search nor All finds it.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged", int layer = 0, bool prefab = false)
    {
        var made = new GameObject(name, prefab) { tag = tag, layer = layer };
        made.transform.position = new Vector3(x, y, 0);
        return made;
    }

    static GameObject Pellet(bool isRepair)
    {
        var pellet = Prefab<RepairPellet>(isRepair ? "Repair Pellet" : "Destroy Pellet", 9);
        pellet.GetComponent<RepairPellet>().isRepair = isRepair;
        pellet.AddComponent<SpriteRenderer>();
        // The trail starts in the same colour the gun's indicator uses for this kind of shot.
        pellet.AddComponent<TrailRenderer>().startColor = isRepair ? repairColour : destroyColour;
        return pellet;
    }

    // A prefab on its layer with its script, a body and a box collider.
    static GameObject Prefab<T>(string name, int layer) where T : Component, new()
    {
        // The script goes in right after the Transform, and Instantiate copies every component
        // after the Transform.
        var prefab = Make(name, layer: layer, prefab: true);
        prefab.AddComponent<T>();
        prefab.AddComponent<Rigidbody2D>();
        prefab.AddComponent<BoxCollider2D>();
        return prefab;
    }

    static void Turret(GameObject turret, GameObject pivot, GameObject bullet)
    {
        var position = turret.transform.position;
        var enemyStaticTurret = turret.AddComponent<EnemyStaticTurret>();
        (enemyStaticTurret.endOfBarrell, enemyStaticTurret.bullet) = (Make("End Of Barrel", position.x, position.y - 1), bullet);
        enemyStaticTurret.rotationPivot = pivot;
    }

    // Physics' part: a contact reaches each side, a trigger with the other's collider, a collision naming the other.
    public static void Trigger(GameObject a, GameObject b)
    {
        // GetComponent<Collider2D> finds the BoxCollider2D; an object without a collider passes
        // null.
        a.SendMessage("OnTriggerEnter2D", b.GetComponent<Collider2D>());
        b.SendMessage("OnTriggerEnter2D", a.GetComponent<Collider2D>());
    }

    public static void Collide(GameObject a, GameObject b)
    {
        // Unlike Trigger, the other object itself is sent, so one without a collider still
        // collides.
        a.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b });
        b.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a });
    }

    // The scene's components of one kind, oldest first.
    public static List<T> All<T>() => Engine.objects.Select(o => o.GetComponent<T>()).Where(c => c != null).ToList();
}
