// Stand-in for the Unity engine (UnityEngine): only the members the game's scripts call, and, in Engine,
// what the Unity player does for them (life cycle, coroutines). Nothing is rendered: GUI records what it draws.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class GameObject {
    public string name;
    public readonly Transform transform;
    public bool activeSelf { get; private set; } = true;
    readonly List<Component> components = new List<Component>();

    public GameObject(string name) {
        this.name = name;
        transform = AddComponent<Transform>();
    }

    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public void SetActive(bool value) { activeSelf = value; }

    public T AddComponent<T>() where T : Component, new() {
        var component = new T { gameObject = this };
        components.Add(component);
        if (component is MonoBehaviour behaviour) Engine.Add(behaviour);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    // Calls the named method, private ones too, on every script of this object; the stand-in also says whether one took it.
    public bool SendMessage(string methodName, object value) {
        var taken = false;
        foreach (var component in components.ToList()) {
            var method = component.GetType().GetMethod(methodName, Engine.Flags);
            if (method == null) continue;
            Engine.Invoke(component, method, method.GetParameters().Length == 0 ? null : new[] { value });
            taken = true;
        }
        // Unity's SendMessage returns nothing and logs an error when no script takes it. This stub
        // is silent and returns false.
        return taken;
    }
}

public class Component {
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string name => gameObject.name;
    public AudioSource audio => gameObject.GetComponent<AudioSource>();
}

public class Transform : Component {
    Transform parentTransform;
    public readonly List<Transform> children = new List<Transform>();
    public Vector3 localPosition;

    public Transform parent {
        get => parentTransform;
        set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
    }

    // A direct child by name; the empty name gives this transform itself.
    public Transform FindChild(string childName) => childName == "" ? this : children.FirstOrDefault(c => c.name == childName);
}

public class MonoBehaviour : Component {
    internal bool awoken, started;

    public static void print(object message) { Debug.Log(message); }

    public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(routine); }
}

// Not Unity API: the player's loop over the loaded scene's scripts, which the start drives frame by frame.
public static class Engine {
    internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
    static readonly List<(IEnumerator routine, float wait)> routines = new List<(IEnumerator, float)>();

    internal static void Add(MonoBehaviour behaviour) { behaviours.Add(behaviour); }

    // A new scene: the scripts of the last one are gone.
    public static void Clear() { behaviours.Clear(); routines.Clear(); }

    // Awake on every active script before any Start, Start before a script's first Update, then coroutines and OnGUI.
    public static void Frame() {
        foreach (var b in Live().Where(b => !b.awoken)) { b.awoken = true; Call(b, "Awake"); }
        foreach (var b in Live().Where(b => !b.started)) { b.started = true; Call(b, "Start"); }
        foreach (var b in Live().Where(b => b.started)) Call(b, "Update");
        foreach (var r in routines.ToList()) {
            routines.Remove(r);
            if (r.wait > Time.deltaTime) routines.Add((r.routine, r.wait - Time.deltaTime));
            else StartCoroutine(r.routine);
        }
        foreach (var b in Live()) Call(b, "OnGUI");
        Input.EndFrame();
    }

    internal static void StartCoroutine(IEnumerator routine) {
        if (routine.MoveNext()) routines.Add((routine, (routine.Current as WaitForSeconds)?.seconds ?? 0));
    }

    static List<MonoBehaviour> Live() => behaviours.Where(b => b.gameObject.activeInHierarchy).ToList();

    static void Call(MonoBehaviour behaviour, string methodName) {
        var method = behaviour.GetType().GetMethod(methodName, Flags, null, Type.EmptyTypes, null);
        if (method != null) Invoke(behaviour, method, null);
    }

    // As in Unity, a script's exception is logged and the frame goes on.
    internal static void Invoke(object target, MethodInfo method, object[] arguments) {
        try { method.Invoke(target, arguments); }
        catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
    }
}

public class WaitForSeconds {
    internal readonly float seconds;
    public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public struct Vector2 {
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static Vector2 up => new Vector2(0, 1);
    public static Vector2 zero => new Vector2(0, 0);
    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

    // The unsigned angle between two directions, in degrees.
    public static float Angle(Vector2 from, Vector2 to) {
        var lengths = Math.Sqrt((from.x * from.x + from.y * from.y) * (to.x * to.x + to.y * to.y));
        if (lengths < 1e-15) return 0;
        return (float)(Math.Acos(Math.Clamp((from.x * to.x + from.y * to.y) / lengths, -1, 1)) * 180 / Math.PI);
    }

    public static float Distance(Vector2 a, Vector2 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
}

public struct Vector3 {
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 zero => new Vector3(0, 0, 0);
}

public struct Rect {
    public float x, y, width, height;
    public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    public Vector2 center => new Vector2(x + width / 2, y + height / 2);
    public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
}

public struct Color {
    public float r, g, b, a;
    public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
    public static Color black => new Color(0, 0, 0);
    public static Color blue => new Color(0, 0, 1);
    public static Color cyan => new Color(0, 1, 1);
    public static Color green => new Color(0, 1, 0);
    public static Color magenta => new Color(1, 0, 1);
    public static Color red => new Color(1, 0, 0);
    public static Color white => new Color(1, 1, 1);
    public static Color yellow => new Color(1, 0.92f, 0.016f);
    public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
}

public class Material { public Color color = Color.white; }

public class Light : Component { public Color color = Color.white; }

// A blank placeholder for the wheel's art.
public class Texture2D {
    public Texture2D(int width, int height) { }
}

public class AudioSource : Component {
    public bool isPlaying;
    public void Play() { isPlaying = true; }
}

// Stand-in: holds only the turn that GUI drawing is made at.
public struct Matrix4x4 { public float turn; }

public static class GUI {
    public static Matrix4x4 matrix;
    // The turn that the last DrawTexture drew at: the stand-in's screen.
    public static float drawnTurn;

    public static void DrawTexture(Rect position, Texture2D image) { drawnTurn = matrix.turn; }
}

public static class GUIUtility {
    /// <summary>
    /// This stub ignores the pivot, unlike Unity, which rotates around it; only the summed angle is
    /// kept.
    /// </summary>
    public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { GUI.matrix.turn += angle; }
}

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

public struct Touch {
    public int fingerId;
    public Vector2 position;
    public TouchPhase phase;
}

// The host sets what the mouse and the fingers do this frame; after it, a press or release is over.
public static class Input {
    public static Vector3 mousePosition;
    public static bool mouseDown, mouseUp;
    public static Touch[] touches = new Touch[0];

    /// <summary>
    /// Only button 0 ever reads as pressed here; Unity also reports the other mouse buttons.
    /// </summary>
    public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
    public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;

    internal static void EndFrame() {
        mouseDown = mouseUp = false;
        touches = touches.Where(t => t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
            .Select(t => new Touch { fingerId = t.fingerId, position = t.position, phase = TouchPhase.Stationary }).ToArray();
    }
}

public static class Screen { public static int width = 1280, height = 720; }

/// <summary>
/// Fixed at 0.02 s every frame, unlike Unity, where it is the measured frame time.
/// </summary>
public static class Time { public static float deltaTime = 0.02f; }

public static class Mathf {
    public static bool Approximately(float a, float b) => Math.Abs(b - a) < Math.Max(1e-6f * Math.Max(Math.Abs(a), Math.Abs(b)), float.Epsilon * 8);
    public static float Abs(float f) => Math.Abs(f);
    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
}

public static class Debug {
    public static void Log(object message) { Console.Error.WriteLine(message); }
}

// Kept in a plain file of key=value lines, so that what one start saves the next start reads.
public static class PlayerPrefs {
    public static string path = "PlayerPrefs.txt";

    static Dictionary<string, string> Read() => File.Exists(path)
        ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
        : new Dictionary<string, string>();

    static string Get(string key) => Read().TryGetValue(key, out var value) ? value : null;

    static void Set(string key, string value) {
        var prefs = Read();
        prefs[key] = value;
        File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
    }

    public static int GetInt(string key) => int.TryParse(Get(key), out var value) ? value : 0;
    public static float GetFloat(string key) => float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : 0;
    public static string GetString(string key) => Get(key) ?? "";
    public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
    public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
    public static void SetString(string key, string value) { Set(key, value); }
}

// Levels are not loaded nor URLs opened: what is asked for is recorded and logged.
public static class Application {
    public static int loadedLevel;
    public static string levelAsked = "", urlOpened = "";

    public static void LoadLevel(string name) { levelAsked = name; Debug.Log("LoadLevel " + name); }
    public static void OpenURL(string url) { urlOpened = url; Debug.Log("OpenURL " + url); }
}

}
