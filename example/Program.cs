/*
 * Runs the game headless as a scripted demo: it builds the menu, presses its buttons, then builds
 * the level and steps 1/60 s frames, releasing the mouse and sending contacts at set frames. After
 * each frame five readouts are polled and printed only when their text changes, and the loop stops
 * once another scene is active.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// The engine's part: builds each scene once it is active, runs frames, feeds the mouse and the contacts.
var menu = new Menu();
Engine.Frame(1 / 60f);
void Panels(string click) => Console.WriteLine($"{click}: main menu {(menu.mainMenu.activeSelf ? "shown" : "hidden")}, credits {(menu.credits.activeSelf ? "shown" : "hidden")}");
menu.ui.toCredits();
Panels("toCredits");
menu.ui.toMenu();
Panels("toMenu");
menu.ui.Play();
Engine.Frame(1 / 60f);
Console.WriteLine($"Play: scene {SceneManager.GetActiveScene().buildIndex} loaded");

// Built after the Play frame, because that frame's load removes every object not kept.
var level = new Level();
var player = level.player.GetComponent<LevelController>();
var generator = level.generator.GetComponent<Destructable>();
var shots = level.gun.GetComponent<AudioSource>().played;
Func<string>[] watched =
{
    () => $"shots fired {shots.Count}{(shots.Count > 0 ? $", the last a {shots[^1].name} pellet" : "")}",
    () => $"player health {player.health}, velocity {player.GetComponent<Rigidbody2D>().velocity}, healthbar shows {level.healthbar.GetComponent<SpriteRenderer>().sprite?.name}",
    () => $"generator health {generator.health}, power {level.generator.GetComponent<GeneratorScript>().power}, {(generator.isRepaired ? "repaired" : "wrecked")}",
    () => $"bullets in the scene: turret {Level.All<BulletStatic>().Count}, aimed {Level.All<Bullet>().Count}",
    () => $"enemy x {level.enemy.transform.position.x:0}",
};
// Starts all null, so every readout prints after the first frame.
var seen = new string[watched.Length];
// ScreenToWorldPoint adds the camera's x and y back, so the cursor lands on the generator: (5, 5)
// minus (0, 0) is (5, 5).
Input.mousePosition = level.generator.transform.position - level.camera.transform.position;
for (int frame = 1; ; frame++)
{
    void Say(string what, Action contact = null)
    {
        Console.WriteLine($"{frame / 60f:0.00}s {what}");
        contact?.Invoke();
    }
    // Engine.Frame clears the release at the frame's end, so each of these is a single click.
    if (frame is 30 or 100) Input.releasedButton = 0;
    // All is oldest first, so Last is the newest pellet.
    if (frame is 40 or 110) Say("a pellet hits the generator", () => Level.Collide(Level.All<RepairPellet>().Last().gameObject, level.generator));
    if (frame == 150) Say("a turret bullet hits the player", () => Level.Trigger(Level.All<BulletStatic>().First().gameObject, level.player));
    if (frame == 200) Say("the player reaches the level end flag", () => Level.Trigger(level.player, level.flag));
    Engine.Frame(1 / 60f);
    if (SceneManager.GetActiveScene().buildIndex != 1) break;
    for (int i = 0; i < watched.Length; i++)
    {
        var now = watched[i]();
        if (now != seen[i]) Say(seen[i] = now);
    }
}
Console.WriteLine($"Scene {SceneManager.GetActiveScene().buildIndex} loaded; the persistent object is {(Engine.objects.Contains(menu.persistent) ? "still there" : "gone")}");
