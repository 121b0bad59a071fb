// Stand-in for Unity's objects and components: only what the scripts and the host use.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    // It leaves the scene, with its children, at the end of the frame
    public static void Destroy(Object obj) => Engine.destroyed.Add((GameObject)obj);

    // An active copy, each component copied with its field values
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        // The rotation argument is ignored and only the object's own components are copied, unlike
        // Unity, which applies the rotation and also clones child objects.
        var g = new GameObject(original.name + "(Clone)") { tag = original.tag };
        g.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
        g.components.ForEach(c => c.gameObject = g);
        g.transform = g.GetComponent<Transform>();
        g.transform.position = position;
        return g;
    }
}

public class GameObject : Object
{
    /// <summary>
    /// An untagged object has null here, unlike Unity, where it reads "Untagged".
    /// </summary>
    public string tag;
    public Transform transform;
    internal List<Component> components = new();
    public bool activeSelf { get; private set; } = true;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
    public T[] GetComponents<T>() => components.OfType<T>().ToArray();

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }
}

public class Component : Object
{
    internal bool awake;
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    internal virtual void Wake() { }
}

public class Transform : Component
{
    public Transform parent;
    public Vector3 localPosition, eulerAngles, localScale = new(1, 1, 1);

    // Follows the parent's position, not its rotation or scale
    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + localPosition;
        set => localPosition = parent == null ? value : value - parent.position;
    }

    public void Translate(float x, float y, float z) => localPosition += new Vector3(x, y, z);
    public void Rotate(Vector3 eulers) => eulerAngles += eulers;
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
    // A message, called by name as Unity does, where the script has it
    internal void Send(string method, params object[] args) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    internal override void Wake() => Send("Start");
}

public class Sprite : Object { }

public class SpriteRenderer : Component
{
    public Sprite sprite;
}

public class ParticleSystem : Component
{
    public float duration = 1;
    public bool playOnAwake = true;
    private float _end;

    public bool isPlaying => Time.time < _end;
    public bool IsAlive() => isPlaying;
    public void Play() => _end = Time.time + duration;
    public void Stop() => _end = 0;
    internal override void Wake() { if(playOnAwake) Play(); }
}

// Mass 1, and a force lasts one 0.02 s physics step
public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public void AddForce(Vector2 force) => velocity = new(velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f);
    /// <summary>
    /// Velocity alone moves the body; Unity's Rigidbody2D would also fall under gravity by default.
    /// </summary>
    internal void Move() => transform.Translate(velocity.x * Time.deltaTime, velocity.y * Time.deltaTime, 0);
}

public class Collision2D
{
    public GameObject gameObject;
}
