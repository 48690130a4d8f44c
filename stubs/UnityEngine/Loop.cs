// Stand-in for the Unity engine, which can't be had here: time, keys, log, and the frame the host runs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public static class Time
{
    static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new();
    public static float time { get; private set; }
    /// <summary>
    /// This stub fixes deltaTime at 0.02, whereas Unity's deltaTime is the measured time of each
    /// frame.
    /// </summary>
    public static float deltaTime => 0.02f;

    // host side: one frame; new scripts start, FixedUpdate, bodies move, boxes that begin to touch are told, Update
    public static void RunFrame()
    {
        time += deltaTime;
        MonoBehaviour[] scripts = Object.FindObjectsOfType<MonoBehaviour>();
        bool Live(MonoBehaviour m) => m.enabled && m.gameObject.activeInHierarchy && !m.destroyed;
        foreach (MonoBehaviour m in scripts)
            if (!m.started && Live(m))
            {
                m.started = true;
                m.Call("Start");
            }
        foreach (MonoBehaviour m in scripts)
            if (m.started && Live(m)) m.Call("FixedUpdate");
        foreach (Rigidbody2D r in Object.FindObjectsOfType<Rigidbody2D>())
            r.transform.position += (Vector3)(r.velocity * deltaTime);
        Touch();
        foreach (MonoBehaviour m in scripts)
            if (m.started && Live(m)) m.Call("Update");
        Input.before = new HashSet<string>(Input.held);
    }

    static void Touch()
    {
        BoxCollider2D[] boxes = Object.FindObjectsOfType<BoxCollider2D>().Where(b => b.enabled).ToArray();
        var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        for (int i = 0; i < boxes.Length; i++)
            for (int j = i + 1; j < boxes.Length; j++)
            {
                Vector3 d = boxes[i].transform.position - boxes[j].transform.position;
                // Boxes meet here as axis-aligned rectangles, ignoring rotation and scale.
                // Contacts are reported even with no Rigidbody2D on either object, which Unity
                // requires for contact messages.
                if (Math.Abs(d.x) * 2 < boxes[i].size.x + boxes[j].size.x && Math.Abs(d.y) * 2 < boxes[i].size.y + boxes[j].size.y)
                    now.Add((boxes[i], boxes[j]));
            }
        foreach (var (a, b) in now.Except(touching).ToArray())
            foreach (var (self, other) in new[] { (a, b), (b, a) })
                if (a.isTrigger || b.isTrigger) self.gameObject.SendMessage("OnTriggerEnter2D", other);
                else self.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject });
        touching = now;
    }
}

public static class Input
{
    internal static HashSet<string> held = new(), before = new();
    public static bool GetKey(string name) => held.Contains(name);
    public static bool anyKeyDown => held.Any(k => !before.Contains(k));

    // host side: the keys held from now on
    public static void Hold(params string[] keys) => held = new HashSet<string>(keys);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}
