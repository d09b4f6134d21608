// A plain stand-in for the Unity engine: what the game's scripts call, and the few calls a host needs
// to build a scene and run its frames. No physics, rendering or sound: components keep what they get.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class Object
{
    public string name;

    // Copies an object into the scene, each component with its field values.
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        var source = original as GameObject;
        var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
        foreach (var component in source.components.Skip(1))
        {
            var part = (Component)component.MemberwiseClone();
            part.gameObject = copy;
            copy.components.Add(part);
        }
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        copy.transform.localScale = source.transform.localScale;
        return (T)(Object)copy;
    }

    /// <summary>
    /// Only a GameObject can be passed here; a component fails the cast and throws, whereas Unity's
    /// Destroy removes just that component.
    /// </summary>
    public static void Destroy(Object obj) => Engine.destroyed.Add((GameObject)obj);
    public static void DontDestroyOnLoad(Object target) => Engine.kept.Add((GameObject)target);
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public int layer;
    public readonly Transform transform;
    public bool activeSelf { get; private set; } = true;
    internal readonly List<Component> components = new();

    // A prefab stays out of the scene: it gets no Start or Update and no search finds it.
    public GameObject(string name = "GameObject", bool prefab = false)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        if (!prefab) Engine.objects.Add(this);
    }

    /// <summary>
    /// Only a flag: no OnEnable or OnDisable runs, as they would in Unity.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public void SendMessage(string methodName, object value)
    {
        foreach (var script in components.OfType<MonoBehaviour>().ToList()) Engine.Call(script, methodName, value);
    }

    /// <summary>
    /// A tag no object carries gives null here; Unity throws for a tag that is not defined in the
    /// project.
    /// </summary>
    public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
    public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    public void StartCoroutine(string methodName) => Engine.Resume(this, (IEnumerator)Engine.Call(this, methodName));
}

public class Transform : Component
{
    public Vector3 position, localScale = Vector3.one;
    public Quaternion rotation = Quaternion.identity;

    // The game turns things about z alone, so z is the one angle to read.
    public Vector3 localEulerAngles => new(0, 0, (float)((2 * Math.Atan2(rotation.z, rotation.w) * 180 / Math.PI + 360) % 360));

    public Vector3 right
    {
        get => rotation * Vector3.right;
        set => rotation = Quaternion.Euler(0, 0, Mathf.Atan2(value.y, value.x) * Mathf.Rad2Deg);
    }
}

public class Rigidbody2D : Component { public Vector2 velocity; }
public class Collider2D : Behaviour { }
public class BoxCollider2D : Collider2D { }
public class Collision2D { public GameObject gameObject; }
public class Sprite : Object { }
public class AudioClip : Object { }

public class SpriteRenderer : Component
{
    public Sprite sprite;
    public Color color = new(1, 1, 1);
}

public class TrailRenderer : Component
{
    public bool emitting = true;
    public Color startColor = new(1, 1, 1);
}

public class Animator : Behaviour
{
    public readonly Dictionary<string, object> parameters = new();
    public readonly List<string> triggers = new();
    public void SetFloat(string name, float value) => parameters[name] = value;
    public void SetInteger(string name, int value) => parameters[name] = value;
    public void SetTrigger(string name) => triggers.Add(name);
}

public class AudioSource : Behaviour
{
    public readonly List<AudioClip> played = new();
    public void PlayOneShot(AudioClip clip) => played.Add(clip);
}

public class Camera : Behaviour
{
    public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

    // One pixel is one world unit; the screen's (0, 0) lies at the camera's x and y.
    public Vector3 ScreenToWorldPoint(Vector3 position) => new(position.x + transform.position.x, position.y + transform.position.y, position.z);
}

public class WaitForSeconds
{
    internal readonly float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class HeaderAttribute : Attribute
{
    public HeaderAttribute(string header) { }
}

public static class Time
{
    public static float deltaTime { get; internal set; }
}

public static class Input
{
    public static Vector3 mousePosition;
    // The mouse button let go of in this frame, if any; over at the frame's end.
    public static int? releasedButton;
    public static bool GetMouseButtonUp(int button) => releasedButton == button;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

// What a host drives: the scene's objects and one frame of the loop.
public static class Engine
{
    public static readonly List<GameObject> objects = new();
    internal static readonly HashSet<GameObject> destroyed = new(), kept = new();
    static readonly HashSet<MonoBehaviour> started = new();
    static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new();
    static float time;

    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        time += deltaTime;
        var scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        // Awake is never called in this stub, only Start, Update and LateUpdate, whereas Unity
        // calls Awake when the script is created.
        foreach (var script in scripts) if (Live(script) && started.Add(script)) Call(script, "Start");
        foreach (var script in scripts) if (Live(script)) Call(script, "Update");
        foreach (var due in routines.Where(r => r.at <= time).ToList())
        {
            routines.Remove(due);
            if (objects.Contains(due.owner.gameObject)) Resume(due.owner, due.routine);
        }
        foreach (var script in scripts) if (Live(script)) Call(script, "LateUpdate");
        objects.RemoveAll(destroyed.Contains);
        destroyed.Clear();
        if (SceneManager.loading is int next)
        {
            objects.RemoveAll(o => !kept.Contains(o));
            (SceneManager.active, SceneManager.loading) = (next, null);
        }
        Input.releasedButton = null;
    }

    static bool Live(MonoBehaviour script) => script.enabled && script.gameObject.activeSelf;

    // Message methods are found by name, private or public.
    internal static object Call(MonoBehaviour script, string method, params object[] args) =>
        script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);

    internal static void Resume(MonoBehaviour owner, IEnumerator routine)
    {
        // A routine that yields null from Start or Update is due at once and resumes later in that
        // same frame; Unity waits for the next frame.
        if (routine.MoveNext()) routines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
    }
}
