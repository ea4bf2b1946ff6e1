// Stand-in for the Unity engine: the members the scripts call, and a small player loop that the host
// runs frame by frame. Transforms keep what is set on them, with no parent chain.
global using Vector3 = System.Numerics.Vector3;
global using Quaternion = System.Numerics.Quaternion;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

// Unity's names for the System.Numerics types aliased above.
public static class UnityMath
{
    const float Degree = MathF.PI / 180;
    extension(Vector3)
    {
        public static Vector3 up => Vector3.UnitY;
        public static Vector3 left => -Vector3.UnitX;
    }
    extension(Quaternion)
    {
        public static Quaternion AngleAxis(float angle, Vector3 axis) => Quaternion.CreateFromAxisAngle(Vector3.Normalize(axis), angle * Degree);
        public static Quaternion Euler(float x, float y, float z) => Quaternion.CreateFromYawPitchRoll(y * Degree, x * Degree, z * Degree);
    }
}

public static class Mathf { public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max); }
public static class Physics { public static Vector3 gravity; }
public static class Time { public static float timeScale, deltaTime; }
public enum KeyCode { I }
public static class Input
{
    internal static readonly HashSet<KeyCode> down = new();
    public static bool GetKeyDown(KeyCode key) => down.Contains(key);
}
public class WaitForSeconds(float seconds) { internal readonly float seconds = seconds; }
public class Collision { public GameObject gameObject; }

public class GameObject
{
    internal static readonly List<GameObject> all = new();
    internal readonly List<Component> components = new();
    public string name, tag = "Untagged";
    public bool activeSelf { get; internal set; } = true;
    public Transform transform { get; }
    public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); all.Add(this); }
    /// <summary>
    /// Unlike Unity, whose Find returns only active objects, this also finds hidden ones.
    /// </summary>
    public static GameObject Find(string name) => all.Find(g => g.name == name);
    internal static List<MonoBehaviour> ActiveScripts() => all.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
    public bool CompareTag(string tag) => this.tag == tag;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public void SetActive(bool value)
    {
        // Unlike Unity, each change of state is printed, and the tests read these lines back.
        if (value != activeSelf) Console.WriteLine(name + (value ? " shown" : " hidden"));
        activeSelf = value;
    }
    public T AddComponent<T>() where T : Component, new()
    {
        // Awake runs here even on an inactive object, unlike Unity, which waits until the object
        // is activated.
        var component = new T { gameObject = this };
        components.Add(component);
        Engine.Call(component, "Awake");
        return component;
    }
}

public class Component
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}
public class Transform : Component
{
    public Vector3 position, localPosition;
    public Quaternion localRotation = Quaternion.Identity;
    public Transform parent;
    /// <summary>
    /// Unlike Unity, forward and right come from localRotation alone, not from a world rotation.
    /// </summary>
    public Vector3 forward => Vector3.Transform(Vector3.UnitZ, localRotation);
    public Vector3 right => Vector3.Transform(Vector3.UnitX, localRotation);
}
public class Behaviour : Component { public bool enabled = true; }
public class Collider : Behaviour { }
public class SphereCollider : Collider { }
public class Rigidbody : Component { public bool isKinematic; }
public class Animator : Behaviour
{
    public string state;
    public void Play(string stateName) { state = stateName; Console.WriteLine(gameObject.name + " plays " + stateName); }
}

public class MonoBehaviour : Behaviour
{
    internal bool started;
    public static void print(object message) => Console.WriteLine(message);
    public void StartCoroutine(IEnumerator routine) => Engine.Run(routine);
    public void Invoke(string methodName, float time) => Engine.After(time, () => Engine.Call(this, methodName));
}

// The player loop, which the host resets for a scene and runs a frame at a time; Send is a message.
public static class Engine
{
    static readonly List<(decimal at, Action run)> timers = new();
    static decimal now;

    public static void Reset()
    {
        GameObject.all.Clear();
        timers.Clear();
        Physics.gravity = new Vector3(0, -9.81f, 0);
        Time.timeScale = 1;
    }

    public static void Frame(float deltaTime)
    {
        now += (decimal)(Time.deltaTime = deltaTime * Time.timeScale);
        var behaviours = GameObject.ActiveScripts().FindAll(b => b.enabled);
        foreach (var b in behaviours.Where(b => !b.started)) { b.started = true; Call(b, "Start"); }
        foreach (var b in behaviours) Call(b, "Update");
        foreach (var t in timers.Where(t => t.at <= now).ToList()) { timers.Remove(t); t.run(); }
        Input.down.Clear();
    }

    public static void Send(GameObject target, string message, object argument)
    {
        foreach (var b in target.components.OfType<MonoBehaviour>()) Call(b, message, argument);
    }

    internal static void Call(object target, string method, params object[] arguments) =>
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, arguments);

    internal static void After(float seconds, Action run) => timers.Add((now + (decimal)seconds, run));

    // Runs the routine up to its next yield now, and schedules the rest.
    internal static void Run(IEnumerator routine)
    {
        if (routine.MoveNext()) After((routine.Current as WaitForSeconds)?.seconds ?? 0, () => Run(routine));
    }
}
