// Stand-in for the Unity engine, not Unity's code: the frame loop and a plain physics.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Num = System.Numerics;

namespace UnityEngine;

// What the host drives: the scene's objects, one step of Time.deltaTime a call.
public static class Engine
{
    internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    public static readonly List<GameObject> objects = new();
    internal static readonly List<(MonoBehaviour behaviour, string method, int due)> invokes = new();
    internal static readonly HashSet<MonoBehaviour> awoken = new(), started = new();
    static readonly HashSet<(GameObject, GameObject)> touching = new();
    public static int frame { get; private set; }

    public static void Step()
    {
        SceneManagement.SceneManager.LoadPending();
        Input.Advance();
        var live = Behaviours();
        // Awake waits for the next step and runs beside Start; Unity calls it as soon as an active
        // object is created.
        foreach (var b in live) if (awoken.Add(b)) b.Send("Awake");
        foreach (var b in live) if (started.Add(b)) b.Send("Start");
        live.ForEach(b => b.Send("FixedUpdate"));
        Simulate();
        live.ForEach(b => b.Send("Update"));
        foreach (var call in invokes.Where(c => c.due <= frame).ToList())
        {
            invokes.Remove(call);
            call.behaviour.Send(call.method);
        }
        frame++;
    }

    static List<MonoBehaviour> Behaviours() => objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

    // A body that overlaps a lower solid is set back on top of it; with useGravity it falls.
    static void Simulate()
    {
        var solids = objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Renderer>()).Where(r => r != null).ToList();
        foreach (var body in solids)
        {
            var rb = body.GetComponent<Rigidbody>();
            if (rb == null) continue;
            if (rb.useGravity)
            {
                rb.fall -= 9.81f * Time.deltaTime;
                body.transform.position.y += rb.fall * Time.deltaTime;
            }
            foreach (var other in solids)
            {
                Bounds a = body.bounds, b = other.bounds;
                var gap = Num.Vector3.Abs(a.center.N - b.center.N) * 2 - a.size.N - b.size.N;
                if (other == body || a.center.y < b.center.y || gap.X >= 0 || gap.Y >= 0 || gap.Z >= 0) continue;
                body.transform.position.y -= gap.Y / 2;
                rb.fall = 0;
                // An ordered pair is never removed from the set, so it gets OnCollisionEnter once;
                // Unity sends it again after the bodies part and touch anew.
                if (touching.Add((body.gameObject, other.gameObject)))
                    foreach (var behaviour in body.gameObject.components.Concat(other.gameObject.components).OfType<MonoBehaviour>())
                        behaviour.Send("OnCollisionEnter", new Collision());
            }
        }
    }
}
