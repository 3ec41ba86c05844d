// A stand-in for the Unity engine, which can't run here: what src/ and Program.cs call, and no physics.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 right => new(1, 0, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
    public override string ToString() => $"({x}, {y}, {z})";
}

public struct Quaternion { }

public enum ForceMode { Impulse }

public enum KeyCode { Space }

public record WaitForSeconds(float seconds);

public class Collision
{
    public GameObject gameObject;
}

public static class Time
{
    // 1/64 s: exact in binary, so that waits add up exactly.
    public static float deltaTime => 1f / 64;
    public static float time;
}

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public static class Input
{
    // Set by the host; keys hold this frame's presses.
    public static Dictionary<string, float> axes = new();
    public static HashSet<KeyCode> keys = new();
    public static float GetAxis(string name) => axes.GetValueOrDefault(name);
    public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
}

public class Transform
{
    public Vector3 position;
    public Quaternion rotation;
    public void Translate(Vector3 v) => position += v;
}

public class Object
{
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        // Clones keep the original's name and are always active, unlike Unity, which appends
        // (Clone) to the name and copies the original's active state.
        var copy = new GameObject(original.name) { tag = original.tag, transform = { position = position } };
        original.components.ForEach(c => copy.Add((Component)c.MemberwiseClone()));
        return copy;
    }

    /// <summary>
    /// Removal is immediate here, unlike Unity, which destroys the object only after the current
    /// frame's updates.
    /// </summary>
    public static void Destroy(GameObject obj) => GameObject.scene.Remove(obj);
}

public class GameObject
{
    public static List<GameObject> scene = new();
    public string name, tag;
    public Transform transform = new();
    public bool activeSelf = true;
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        scene.Add(this);
    }

    public void SetActive(bool value) => activeSelf = value;
    public bool CompareTag(string tag) => this.tag == tag;
    public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);
    public static GameObject Find(string name) => scene.Find(g => g.activeSelf && g.name == name);

    public T AddComponent<T>() where T : Component, new() => Add(new T());

    internal T Add<T>(T component) where T : Component
    {
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public void SendMessage(string methodName, object value) => components.ForEach(c => c.Call(methodName, value));
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

    internal void Call(string method, params object[] args) =>
        GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(this, args);
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine) => Engine.timers.Add((this, Step(routine), () => Step(routine)));

    public void InvokeRepeating(string methodName, float time, float repeatRate) =>
        Engine.timers.Add((this, Time.time + time, () => { Call(methodName); return Time.time + repeatRate; }));

    static float Step(IEnumerator routine) =>
        routine.MoveNext() ? Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0) : float.PositiveInfinity;
}

public class Rigidbody : Component
{
    public Vector3 velocity;
    /// <summary>
    /// The mode and mass are ignored and the force is added to velocity as it is, which matches
    /// Unity's Impulse only for its default mass of 1.
    /// </summary>
    public void AddForce(Vector3 force, ForceMode mode) => velocity += force;
}

public static class Engine
{
    internal static List<(Component, float, System.Func<float>)> timers = new();
    static HashSet<Component> started = new();

    public static void Clear()
    {
        GameObject.scene.Clear();
        timers.Clear();
        started.Clear();
        Time.time = 0;
    }

    public static void Run(float seconds)
    {
        for (var end = Time.time + seconds; Time.time < end; Input.keys.Clear())
        {
            Time.time += Time.deltaTime;
            var live = GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components).ToList();
            live.FindAll(started.Add).ForEach(c => c.Call("Start"));
            live.ForEach(c => c.Call("Update"));
            for (var i = 0; i < timers.Count; i++)
            {
                var (owner, due, run) = timers[i];
                if (due <= Time.time && live.Contains(owner))
                {
                    timers[i] = (owner, run(), run);
                }
            }
        }
    }
}
