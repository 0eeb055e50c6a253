// A plain stand-in for the Unity engine: only what src/Assets and src/Program.cs call, doing the engine's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public record struct Vector2(float x, float y)
{
    public static Vector2 up => new(0, 1);
    public static Vector2 left => new(-1, 0);
    public static Vector2 right => new(1, 0);
    public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 down => new(0, -1, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
}

public struct Quaternion { public static Quaternion identity; }
public struct Color { public static Color red; }
public enum KeyCode { Space = ' ', C = 'c', W = 'w' }
public static class Mathf { public static float Abs(float f) => Math.Abs(f); }
public static class Time { public static float time; }

public static class Input
{
    public static float horizontal;
    public static string keysDown = "";
    public static float GetAxisRaw(string axis) => axis == "Horizontal" ? horizontal : 0;
    public static bool GetKeyDown(KeyCode key) => keysDown.Contains((char)key);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
    /// <summary>
    /// This draws nothing, while Unity draws the line in the Scene view.
    /// </summary>
    public static void DrawRay(Vector3 start, Vector3 direction, Color color) { }
}

public static class Application
{
    public static bool isPlaying = true;
    public static void Quit() => isPlaying = false;
}

public class Object
{
    public string name;

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = (GameObject)original.MemberwiseClone();
        copy.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
        copy.components.ForEach(c => c.gameObject = copy);
        copy.transform.position = position;
        SceneManager.objects.Add(copy);
        return copy;
    }

    /// <summary>
    /// Unity delays destruction until after the current Update loop and also removes a component
    /// that is passed in; here a GameObject leaves at once, and a component becomes null, so
    /// nothing is removed.
    /// </summary>
    public static void Destroy(Object obj) => SceneManager.objects.Remove(obj as GameObject);
    public static T[] FindObjectsOfType<T>() => SceneManager.objects.SelectMany(o => o.components).OfType<T>().ToArray();
}

public class GameObject : Object
{
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        AddComponent<Transform>();
        SceneManager.objects.Add(this);
    }

    public GameObject gameObject => this;
    public Transform transform => GetComponent<Transform>();
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 position, localScale = new Vector3(1, 1, 1);
}

public class MonoBehaviour : Component { internal bool started; }
public class AudioClip : Object { }
public class Collider2D : Component { public bool isTrigger; }
public class BoxCollider2D : Collider2D { public Vector2 size; }

public class AudioSource : Component
{
    public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound " + clip.name);
}

public class Camera : Component
{
    /// <summary>
    /// Unity returns the first enabled camera tagged MainCamera; here it is whichever Camera comes
    /// first, with no tag check.
    /// </summary>
    public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault();
}

// events: each clip's bool, and the method that its event sends.
public class Animator : Component
{
    public Dictionary<string, bool> bools = new();
    public Dictionary<string, string> events = new();
    public void SetBool(string name, bool value) => bools[name] = value;
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public float gravityScale = 1;

    // A mass of 1, pushed for one step.
    public void AddForce(Vector2 force) => velocity = (Vector3)velocity + force * PlayerLoop.step;
}

public struct RaycastHit2D
{
    public Collider2D collider;
    public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
}

public static class Physics2D
{
    static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new();

    static bool Overlap(Vector2 center, Vector2 size, BoxCollider2D box) =>
        Math.Abs(center.x - box.transform.position.x) * 2 <= size.x + box.size.x
        && Math.Abs(center.y - box.transform.position.y) * 2 <= size.y + box.size.y;

    public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) => new RaycastHit2D
    {
        collider = Object.FindObjectsOfType<BoxCollider2D>().FirstOrDefault(box => !Overlap(origin, default, box)
            && Overlap((Vector3)origin + direction * (distance / 2), new Vector2(Math.Abs(direction.x), Math.Abs(direction.y)) * distance, box))
    };

    // A falling body lands on a solid box that its middle is above; boxes that start to overlap a trigger are told so.
    internal static void Step()
    {
        var boxes = Object.FindObjectsOfType<BoxCollider2D>();
        foreach (var body in Object.FindObjectsOfType<Rigidbody2D>())
        {
            var box = body.GetComponent<BoxCollider2D>();
            body.velocity.y -= 9.81f * body.gravityScale * PlayerLoop.step;
            var position = body.transform.position += body.velocity * PlayerLoop.step;
            foreach (var ground in boxes.Where(g => g != box && !g.isTrigger && !box.isTrigger && body.velocity.y < 0
                && position.y > g.transform.position.y + g.size.y / 2 && Overlap(position, box.size, g)))
            {
                body.transform.position.y = ground.transform.position.y + (ground.size.y + box.size.y) / 2;
                body.velocity.y = 0;
            }
        }
        var was = touching;
        touching = new();
        // Unity sends trigger messages only when one of the pair has a Rigidbody2D; here any
        // overlapping pair with a trigger does.
        foreach (var (a, b) in boxes.SelectMany(a => boxes.Select(b => (a, b))).Where(p => p.a != p.b && (p.a.isTrigger || p.b.isTrigger)
            && Overlap(p.a.transform.position, p.a.size, p.b) && touching.Add(p) && !was.Contains(p)))
        {
            PlayerLoop.Send(a.gameObject, "OnTriggerEnter2D", b);
        }
    }
}

// The frame loop, which the host calls once a frame.
public static class PlayerLoop
{
    internal const float step = 0.02f;

    public static void Frame()
    {
        Time.time += step;
        // Unity runs FixedUpdate before Update, zero or more times per frame; here it runs once,
        // after Update.
        foreach (var name in new[] { "Start", "Update", "FixedUpdate" })
        {
            Array.ForEach(SceneManager.objects.ToArray(), target => Send(target, name));
        }
        Physics2D.Step();
        foreach (var animator in Object.FindObjectsOfType<Animator>())
        {
            foreach (var clip in animator.events.Where(e => animator.bools.GetValueOrDefault(e.Key)))
            {
                Send(animator.gameObject, clip.Value);
            }
        }
        SceneManager.Load();
    }

    // Start goes once to each behaviour, in its first frame.
    internal static void Send(GameObject target, string method, params object[] args)
    {
        foreach (var behaviour in target.components.OfType<MonoBehaviour>()
            .Where(b => SceneManager.objects.Contains(target) && !(b.started && method == "Start")))
        {
            behaviour.started |= method == "Start";
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, args);
        }
    }
}
