// Stand-in for the Unity engine, not Unity's code: the types and members the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using Num = System.Numerics;

namespace UnityEngine;

public class Object
{
    // An active copy of the prefab with its components; references among them point at the copies.
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        // The copy starts active even when the original is inactive; Unity's clone keeps the
        // original's active state.
        var copy = new GameObject();
        copy.components.Clear();
        var twins = original.components.ToDictionary(c => c, c => (Component)c.MemberwiseClone());
        foreach (var c in twins.Values)
        {
            c.gameObject = copy;
            copy.components.Add(c);
            foreach (var field in c.GetType().GetFields(Engine.Members))
                if (field.GetValue(c) is Component other && twins.TryGetValue(other, out var twin)) field.SetValue(c, twin);
        }
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy;
    }
}

public class GameObject : Object
{
    internal readonly List<Component> components = new();
    public Transform transform => GetComponent<Transform>();
    public bool activeSelf { get; private set; } = true;

    public GameObject()
    {
        AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    /// <summary>
    /// Only the flag changes; Unity also sends OnEnable or OnDisable to the object's behaviours.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.frame + (int)MathF.Round(time / Time.deltaTime)));

    // Unity's messages: found by name, private ones too.
    internal void Send(string message, params object[] args) => GetType().GetMethod(message, Engine.Members)?.Invoke(this, args);
}

public class Transform : Component
{
    /// <summary>
    /// A field here, so Engine can change position.y in place; in Unity position is a property
    /// returning a copy, and such an assignment does not compile.
    /// </summary>
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;

    public void RotateAround(Vector3 point, Vector3 axis, float angle)
    {
        var turn = Num.Quaternion.CreateFromAxisAngle(Num.Vector3.Normalize(axis.N), angle * MathF.PI / 180);
        position = new Vector3(point.N + Num.Vector3.Transform(position.N - point.N, turn));
        rotation.q = turn * rotation.q;
    }
}

public class Renderer : Component
{
    public Material material;
    // Set by the host, as the mesh would be: the bounds are this size turned with the rotation, about the position.
    public Vector3 size;

    public Bounds bounds
    {
        get
        {
            Num.Vector3 Turned(float x, float y, float z) => Num.Vector3.Abs(Num.Vector3.Transform(new Num.Vector3(x, y, z), transform.rotation.q));
            return new Bounds { center = transform.position, size = new Vector3(Turned(size.x, 0, 0) + Turned(0, size.y, 0) + Turned(0, 0, size.z)) };
        }
    }
}

public class Rigidbody : Component
{
    /// <summary>
    /// False by default here, while Unity's Rigidbody starts with gravity on.
    /// </summary>
    public bool useGravity;
    internal float fall;
}

public class AudioSource : Component
{
    public bool isPlaying { get; private set; }

    /// <summary>
    /// isPlaying never goes back to false here; in Unity it does once the clip ends.
    /// </summary>
    public void Play() => isPlaying = true;
}

public class Material : Object { }

public class Collision { }

public struct Bounds
{
    public Vector3 center, size;
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    internal Vector3(Num.Vector3 v) : this(v.X, v.Y, v.Z) { }
    internal Num.Vector3 N => new Num.Vector3(x, y, z);

    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion
{
    internal Num.Quaternion q;

    public static Quaternion identity => new Quaternion { q = Num.Quaternion.Identity };
}

public static class Mathf
{
    public static float Pow(float f, float p) => MathF.Pow(f, p);
    public static float Sqrt(float f) => MathF.Sqrt(f);
}

public static class Random
{
    static readonly System.Random rng = new();

    public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)rng.NextDouble() * (maxInclusive - minInclusive);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Time
{
    public static float deltaTime => 0.02f;
}

// The joystick, fed by the host: a pressed button is down in the next step and up in the one after.
public static class Input
{
    static readonly Dictionary<string, float> axes = new();
    static HashSet<string> pressed = new(), down = new(), up = new();

    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
    public static bool GetButtonUp(string buttonName) => up.Contains(buttonName);

    public static void SetAxis(string axisName, float value) => axes[axisName] = value;
    public static void Press(string buttonName) => pressed.Add(buttonName);

    internal static void Advance()
    {
        up = down;
        down = pressed;
        pressed = new();
    }
}

// The screens, set by the host.
public class Display
{
    public static Display[] displays = { new Display() };
    public bool active { get; private set; }

    public void Activate() => active = true;
}
