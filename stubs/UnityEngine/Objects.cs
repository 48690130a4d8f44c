// Stand-in for the Unity engine, which can't be had here: objects, components and their hierarchy.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    internal bool destroyed;
    public virtual string name { get; set; }

    static bool Dead(Object o) => (object)o == null || o.destroyed;
    public static bool operator ==(Object a, Object b) => Dead(a) && Dead(b) || ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);

    // the host keeps its prefabs inactive: their clones come out active
    public static GameObject Instantiate(GameObject original)
    {
        var map = new Dictionary<Object, Object>();
        GameObject clone = Copy(original, null, map);
        clone.name += "(Clone)";
        // Unity instead gives the clone its original's active state.
        clone.SetActive(true);
        foreach (Component c in map.Values.OfType<MonoBehaviour>())
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.GetValue(c) is Object v && map.TryGetValue(v, out Object mapped))
                        f.SetValue(c, mapped);
        return clone;
    }

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject clone = Instantiate(original);
        clone.transform.position = position;
        clone.transform.rotation = rotation;
        return clone;
    }

    static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
    {
        var clone = new GameObject(original.name) { tag = original.tag };
        clone.SetActive(original.activeSelf);
        map[original] = clone;
        Transform from = original.transform, to = clone.transform;
        map[from] = to;
        to.parent = parent;
        (to.localPosition, to.localRotation, to.localScale) = (from.localPosition, from.localRotation, from.localScale);
        foreach (Component c in original.components.Skip(1))
        {
            var copy = (Component)c.MemberwiseClone();
            copy.gameObject = clone;
            if (copy is MonoBehaviour m) m.started = false;
            clone.components.Add(copy);
            map[c] = copy;
        }
        foreach (Transform child in from.children)
            Copy(child.gameObject, to, map);
        return clone;
    }

    /// <summary>
    /// Destruction takes effect at once here. Unity delays it until after the current Update loop
    /// and calls OnDestroy, which this stub never does.
    /// </summary>
    public static void Destroy(Object o)
    {
        if (o is GameObject g)
        {
            foreach (Transform child in g.transform.children.ToArray()) Destroy(child.gameObject);
            foreach (Component c in g.components) c.destroyed = true;
        }
        else if (o is Component c)
            c.gameObject.components.Remove(c);
        o.destroyed = true;
    }

    public static T[] FindObjectsOfType<T>() where T : Object =>
        GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
}

public class GameObject : Object
{
    internal static readonly List<GameObject> all = new();
    internal readonly List<Component> components = new();
    public string tag = "Untagged";
    public Transform transform { get; }
    public bool activeSelf { get; private set; } = true;
    public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public GameObject(string name = "New Game Object")
    {
        this.name = name;
        transform = AddComponent<Transform>();
        all.Add(this);
    }

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    public Component AddComponent(Type type)
    {
        var c = (Component)Activator.CreateInstance(type);
        c.gameObject = this;
        components.Add(c);
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public void SetActive(bool value) => activeSelf = value;
    public bool CompareTag(string tag) => this.tag == tag;
    public void SendMessage(string methodName) => Send(methodName);
    public void SendMessage(string methodName, object value) => Send(methodName, value);

    void Send(string methodName, params object[] args)
    {
        // A missing method is silently skipped here, while Unity's SendMessage reports an error
        // when no receiver exists.
        foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToArray())
            if (!m.destroyed) m.Call(methodName, args);
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public override string name { get => gameObject.name; set => gameObject.name = value; }
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public bool CompareTag(string tag) => gameObject.CompareTag(tag);

    public T GetComponentInParent<T>()
    {
        for (Transform t = transform; t != null; t = t.parent)
            if (t.GetComponent<T>() is T c) return c;
        return default;
    }

    public T[] GetComponentsInChildren<T>() =>
        transform.Tree().Where(t => t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();
}

public class Transform : Component
{
    internal readonly List<Transform> children = new();
    Transform parentTransform;
    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.identity;
    public Vector3 localScale = new(1, 1, 1);

    // keeps the world position and rotation
    public Transform parent
    {
        get => parentTransform;
        set
        {
            (Vector3 p, Quaternion r) = (position, rotation);
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
            (position, rotation) = (p, r);
        }
    }

    public Vector3 position
    {
        // World position here ignores the parents' scale, which Unity applies.
        get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
        set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
    }

    public Quaternion rotation
    {
        get => parent == null ? localRotation : parent.rotation * localRotation;
        set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
    }

    public Vector3 up => rotation * Vector3.up;
    public Transform GetChild(int index) => children[index];
    public void RotateAround(Vector3 axis, float angle) => rotation = Quaternion.AngleAxis(angle * Mathf.Rad2Deg, axis) * rotation;
    internal IEnumerable<Transform> Tree() => children.SelectMany(c => c.Tree()).Prepend(this);
}

public class Behaviour : Component { public bool enabled = true; }

public class MonoBehaviour : Behaviour
{
    internal bool started;

    internal void Call(string methodName, params object[] args) =>
        GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length)?.Invoke(this, args);
}

/// <summary>
/// Only velocity matters here, moved in Time.RunFrame with no gravity; a Unity body with default
/// settings falls.
/// </summary>
public class Rigidbody2D : Component { public Vector2 velocity; public float angularVelocity; }
public class Collider2D : Behaviour { public bool isTrigger; }
public class BoxCollider2D : Collider2D { public Vector2 size = new(1, 1); }

public class Collision2D
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
}

public class Animator : Behaviour
{
    readonly Dictionary<string, bool> parameters = new();
    public void SetBool(string name, bool value) => parameters[name] = value;
    /// <summary>
    /// The trigger stays set here; Unity resets it once a transition consumes it.
    /// </summary>
    public void SetTrigger(string name) => parameters[name] = true;
    public bool GetBool(string name) => parameters.GetValueOrDefault(name);
}

public class Sprite : Object { }
public class SpriteRenderer : Component { public Sprite sprite; public Color color = new(1, 1, 1, 1); }
