// A plain stand-in for the Unity engine, not Unity: what the scripts call, and a frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object {
    public string name;
    /// <summary>
    /// Only a null reference is false here. Unity's bool conversion is also false for a destroyed
    /// object.
    /// </summary>
    public static implicit operator bool(Object o) => o != null;
}

public class GameObject : Object {
    public string tag;
    public bool activeSelf = true;
    public Transform transform;
    internal List<Component> components = new();
    public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Engine.Objects.Add(this); }
    public void SetActive(bool on) => activeSelf = on;
    public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.activeSelf && o.name == name);
    /// <summary>
    /// A message with no matching method is silently dropped. Unity by default logs an error when
    /// nothing receives it.
    /// </summary>
    public void SendMessage(string method, object value = null) => components.OfType<MonoBehaviour>().ToList().ForEach(s => s.Call(method, value));
}

public class Component : Object {
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}
public class MonoBehaviour : Component {
    public bool enabled = true;
    internal bool started;
    public void StartCoroutine(IEnumerator routine) => Engine.Run(routine);
    internal void Call(string method, object value = null) {
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, value == null ? null : new[] { value });
    }
}
public class Transform : Component { public Vector3 position, localScale = new(1, 1, 1); }
public class Rigidbody2D : Component { public Vector2 velocity; public bool isKinematic; }
public class Collider2D : Component { public Bounds bounds; }
public record Collision2D(GameObject gameObject);
public class Animator : Component {
    public Dictionary<string, int> values = new();
    public void SetInteger(string name, int value) => values[name] = value;
}
public class Canvas : MonoBehaviour { }
public record AudioClip(string name);
public class Texture2D : Object { public int width, height; }
public record WaitForSeconds(float seconds);
public record struct Bounds(Vector3 size);
public record struct Rect(float x, float y, float width, float height);
public record struct Vector2(float x, float y) { public override string ToString() => $"({x:0.##}, {y:0.##})"; }
public record struct Vector3(float x, float y, float z = 0) { public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})"; }

public static class Input { public static int button = -1; public static bool GetMouseButtonDown(int b) => b == button; }
/// <summary>
/// Time.time is a settable field that Frame advances by 0.25 times timeScale. Unity's Time.time is
/// read-only.
/// </summary>
public static class Time { public static float time, timeScale = 1; }
public static class Screen { public static int width = 480, height = 800; }
public static class QualitySettings { public static int vSyncCount = 1; }
public static class Random {
    /// <summary>
    /// NextSingle never returns 1, so max is never reached. Unity's float Range can return max.
    /// </summary>
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
}
public static class Application {
    public static int targetFrameRate = -1;
    internal static string level;
    public static void LoadLevel(string name) { Console.WriteLine("load " + name); level = name; }
}
public static class Resources {
    public static Object Load(string name) {
        var png = File.ReadAllBytes(AppContext.BaseDirectory + "Assets/Resources/" + name + ".png");
        int Int(int at) => png[at] << 24 | png[at + 1] << 16 | png[at + 2] << 8 | png[at + 3];
        return new Texture2D { name = name, width = Int(16), height = Int(20) };
    }
}
public static class PlayerPrefs {
    public static int GetInt(string key, int otherwise) => File.Exists(key + ".pref") ? int.Parse(File.ReadAllText(key + ".pref")) : otherwise;
    public static void SetInt(string key, int value) => File.WriteAllText(key + ".pref", value.ToString());
}
public static class AudioSource {
    public static void PlayClipAtPoint(AudioClip clip, Vector3 at, float volume) => Console.WriteLine($"sound {clip.name} volume {volume}");
}
public static class GUI {
    public static void DrawTexture(Rect where, Texture2D picture) => Console.WriteLine($"draw {picture.name} at {where}");
}

public static class Engine {
    public static List<GameObject> Objects = new();
    public static Action<string> Build;
    static List<(IEnumerator routine, float at)> waits = new();
    static List<MonoBehaviour> Scripts => Objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

    internal static void Run(IEnumerator routine) {
        if (routine.MoveNext()) waits.Add((routine, Time.time + ((WaitForSeconds)routine.Current).seconds));
    }
    static bool Turn(MonoBehaviour s) => s.enabled && s.gameObject.activeSelf;
    // Start comes once, before the first Update.
    static void Each(List<MonoBehaviour> scripts, string method) {
        foreach (var s in scripts) if (Turn(s) && s.started == (method != "Start")) { s.started = true; s.Call(method); }
    }

    public static void Frame(int button, Action messages) {
        Input.button = button;
        float step = .25f * Time.timeScale;
        Time.time += step;
        var on = Scripts.Where(Turn).ToList();
        Each(on, "Start");
        foreach (var b in Objects.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b && !b.isKinematic)) {
            b.velocity.y -= 9.81f * step;
            b.transform.position.x += b.velocity.x * step;
            b.transform.position.y += b.velocity.y * step;
        }
        messages?.Invoke();
        Each(on, "Update");
        foreach (var w in waits.Where(w => w.at <= Time.time).ToList()) { waits.Remove(w); Run(w.routine); }
        Each(on, "OnGUI");
        if (Application.level is string next) { Application.level = null; End(); Build(next); Each(Scripts, "Start"); }
    }

    public static void End() {
        foreach (var s in Scripts) s.Call("OnDestroy");
        Objects.Clear();
        waits.Clear();
    }
}
