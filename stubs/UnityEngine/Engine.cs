// Stand-in for the Unity engine's frame, input and scenes: the host (example/) registers the build
// list, loads scenes and runs frames here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;

namespace UnityEngine;

public static class Engine
{
    // scenes[i] builds scene i; objects are the scene's, in order, prefabs kept out
    public static List<Action> scenes = new();
    public static List<GameObject> objects = new();
    public static bool quit;
    internal static int activeScene, loadScene = -1;
    internal static List<GameObject> destroyed = new();
    private static List<(MonoBehaviour owner, IEnumerator routine, float at)> _routines = new();
    private static int _frame;

    public static void Load(int i)
    {
        objects.Clear();
        _routines.Clear();
        DOTween.tweens.Clear();
        Input.held = null;
        activeScene = i;
        loadScene = -1;
        scenes[i]();
    }

    // One frame in Unity's order, with a key held and a contact between a and b
    public static void Frame(KeyCode? key = null, GameObject a = null, GameObject b = null)
    {
        Time.time = ++_frame / 60f;
        Input.last = Input.held;
        Input.held = key;
        Each<Component>(Wake);
        Each<Rigidbody2D>(r => r.Move());
        if(a != null)
            foreach(var (g, other) in new[] { (a, b), (b, a) })
                foreach(var m in g.GetComponents<MonoBehaviour>())
                    m.Send("OnCollisionEnter2D", new Collision2D { gameObject = other });
        Each<Component>(Wake);
        Each<MonoBehaviour>(m => m.Send("Update"));
        foreach(var r in _routines.Where(r => Time.time >= r.at - 1e-4f).ToList())
        {
            _routines.Remove(r);
            Run(r.owner, r.routine);
        }
        DOTween.Update();
        _routines.RemoveAll(r => Gone(r.owner.gameObject));
        objects.RemoveAll(Gone);
        destroyed.Clear();
        if(loadScene >= 0)
            Load(loadScene);
    }

    // Runs a coroutine on to its next wait
    internal static void Run(MonoBehaviour owner, IEnumerator routine)
    {
        if(routine.MoveNext())
            _routines.Add((owner, routine, Time.time + ((WaitForSeconds)routine.Current).seconds));
    }

    private static void Each<T>(Action<T> act)
    {
        foreach(var g in objects.ToList())
            if(g.activeInHierarchy)
                Array.ForEach(g.GetComponents<T>(), act);
    }

    // Start, or play on awake, once its object is first active
    private static void Wake(Component c)
    {
        if(!c.awake)
        {
            c.awake = true;
            c.Wake();
        }
    }

    private static bool Gone(GameObject g) => destroyed.Contains(g) || g.transform.parent != null && Gone(g.transform.parent.gameObject);
}

public enum KeyCode { Space, Escape, Mouse0 }

// One key or the left button held at a time; down on the first frame it is held
public static class Input
{
    internal static KeyCode? held, last;
    public static bool GetKey(KeyCode key) => held == key;
    public static bool GetKeyDown(KeyCode key) => held == key && last != key;
    public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0);
    public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0);
}
