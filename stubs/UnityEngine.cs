// Stand-in for the Unity engine (UnityEngine), only the members the scripts call: one scene, messages
// sent by name, timers on scaled game time, and Engine.Frame for the host to run one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    class Timer { public GameObject owner; public float due, repeat; public Action act; }
    public static List<GameObject> scene = new List<GameObject>();
    static List<Timer> timers = new List<Timer>();
    internal static List<GameObject> doomed = new List<GameObject>();

    // A new scene: no objects, timers, input or server, and time back at 0.
    public static void Reset()
    {
        scene.Clear();
        timers.Clear();
        doomed.Clear();
        Time.time = Input.horizontal = 0;
        Time.timeScale = 1;
        Networking.NetworkServer.active = false;
    }

    // Runs act after t seconds of game time, then every repeat seconds if above 0, while owner lives.
    public static void Later(GameObject owner, float t, float repeat, Action act)
    {
        timers.Add(new Timer { owner = owner, due = Time.time + t, repeat = repeat, act = act });
    }

    // Sends a message by name, where target has that method.
    public static void Call(object target, string method, params object[] args)
    {
        MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (m != null) Run(() => m.Invoke(target, args));
    }

    // An exception thrown by a script is logged as an error and the frame goes on.
    static void Run(Action act)
    {
        try { act(); }
        catch (Exception e)
        {
            if (e is TargetInvocationException) e = e.InnerException;
            Debug.LogError(e.GetType().Name + ": " + e.Message);
        }
    }

    // Start comes before a behaviour's first Update, while it is enabled and its object active.
    static void Tick(bool update)
    {
        foreach (MonoBehaviour b in scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray().Where(b => b.enabled))
        {
            if (!b.started) Call(b, "Start");
            b.started = true;
            if (update) Call(b, "Update");
        }
    }

    // One frame of dt seconds, with the input and contacts that the host passes on in it.
    public static void Frame(float dt, Action events = null)
    {
        Time.deltaTime = dt * Time.timeScale;
        Time.time += Time.deltaTime;
        Tick(false);
        if (events != null) Run(events);
        Tick(true);
        foreach (Timer t in timers.ToArray())
        {
            if (t.owner != null && !scene.Contains(t.owner)) timers.Remove(t);
            else if (t.due <= Time.time)
            {
                if (t.repeat > 0) t.due += t.repeat;
                else timers.Remove(t);
                Run(t.act);
            }
        }
        foreach (GameObject g in doomed) g.Remove();
        doomed.Clear();
    }
}

public class Object
{
    public string name;

    public override string ToString() => name;

    // A live copy of the prefab, with copies of its components and their field values.
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject go = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
        go.transform.position = position;
        foreach (Component c in original.components) go.Add(c.Copy());
        return go;
    }

    // A component goes at once, an object at the end of the frame or t seconds later.
    public static void Destroy(Object obj, float t = 0)
    {
        if (obj is Component c) c.gameObject.components.Remove(c);
        else if (t > 0) Engine.Later((GameObject)obj, t, 0, () => Destroy(obj));
        else Engine.doomed.Add((GameObject)obj);
    }

    public static void DontDestroyOnLoad(Object target) { }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public int layer;
    public bool activeSelf = true;
    public Transform transform;
    public List<Component> components = new List<Component>();
    readonly bool prefab;

    // A prefab is never part of the scene and never runs; Instantiate makes live copies of it.
    public GameObject(string name, bool prefab = false)
    {
        this.name = name;
        this.prefab = prefab;
        transform = new Transform { gameObject = this };
        if (!prefab) Engine.scene.Add(this);
    }

    public void SetActive(bool value) { activeSelf = value; }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

    // Awake is sent when a component comes alive.
    internal Component Add(Component c)
    {
        c.gameObject = this;
        components.Add(c);
        if (!prefab) Engine.Call(c, "Awake");
        return c;
    }

    internal void Remove()
    {
        Engine.scene.Remove(this);
        transform.SetParent(null);
    }

    public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.Where(g => g.activeSelf && g.tag == tag).ToArray();

    public void SendMessage(string methodName, object value = null)
    {
        foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) Engine.Call(b, methodName, value == null ? new object[0] : new[] { value });
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag { get => gameObject.tag; set => gameObject.tag = value; }

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    internal Component Copy() => (Component)MemberwiseClone();
}

public class Transform : Component
{
    public Vector3 position;
    public Transform parent;
    internal List<Transform> children = new List<Transform>();

    public int childCount => children.Count;

    public Transform GetChild(int index) => children[index];

    public void SetParent(Transform p)
    {
        parent?.children.Remove(this);
        parent = p;
        p?.children.Add(this);
    }
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;

    public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

    public void InvokeRepeating(string methodName, float time, float repeatRate)
    {
        Engine.Later(gameObject, time, repeatRate, () => Engine.Call(this, methodName));
    }

    // Runs to the first yield now, and on after each WaitForSeconds.
    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext()) Engine.Later(gameObject, (routine.Current as WaitForSeconds)?.seconds ?? 0, 0, () => StartCoroutine(routine));
    }
}

public class WaitForSeconds
{
    public float seconds;

    public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public class SpriteRenderer : Component
{
    public Color color = new Color { a = 1 };
}

public class Collider2D : Behaviour { }

public class Rigidbody2D : Component
{
    public Vector2 velocity;
}

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y) { this.x = x; this.y = y; }
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion
{
    public static Quaternion identity;
}

public struct Color
{
    public float a;
}

public static class Random
{
    static System.Random random = new System.Random();

    public static int Range(int min, int max) => random.Next(min, max);

    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);

    public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);

    public static void LogError(object message) => Console.WriteLine("Error: " + message);
}

public static class Time
{
    public static float time, deltaTime, timeScale = 1;
}

public static class Input
{
    public static float horizontal;

    public static float GetAxis(string axisName) => axisName == "Horizontal" ? horizontal : 0;
}

// The project's one layer of its own, "Trampoline", is layer 8.
public struct LayerMask
{
    public static int NameToLayer(string layerName) => layerName == "Trampoline" ? 8 : -1;
}
