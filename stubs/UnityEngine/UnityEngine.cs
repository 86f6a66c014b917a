// A plain stand-in for the Unity engine, the scripts' host: only the members called. It prints what is drawn and done.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static System.Globalization.CultureInfo;

namespace UnityEngine;

public class Object { public string name; }

public class Component : Object
{
    public GameObject gameObject;
    public AudioSource audio => gameObject.GetComponent<AudioSource>();
}

public class Behaviour : Component { public bool enabled = true; }

public class MonoBehaviour : Behaviour
{
    public static void print(object message) => Console.WriteLine(message);

    // Runs the routine through at once: this stand-in does not wait out a WaitForSeconds.
    public void StartCoroutine(IEnumerator routine) { while (routine.MoveNext()) { } }
}

public class GameObject : Object
{
    List<Component> components = new();
    public Rigidbody rigidbody => GetComponent<Rigidbody>();

    public T AddComponent<T>() where T : Component, new() { var component = new T { gameObject = this }; components.Add(component); return component; }

    public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
    public T[] GetComponents<T>() => components.OfType<T>().ToArray();
}

public class Rigidbody : Component { public RigidbodyConstraints constraints; }
public enum RigidbodyConstraints { None, FreezeAll }

public class AudioSource : Behaviour { public float volume = 1, pitch = 1; }
public class AudioClip : Object { }
public static class AudioListener { public static float volume = 1; public static bool pause; }

public class Texture : Object { }
public class Texture2D : Texture { }
public class Font : Object { }
public class GUISkin : Object { public GUIStyle[] customStyles; }
public class GUIStyle { public int fontSize; public Font font; public GUIStyleState normal = new(); }
public class GUIStyleState { public Color textColor; }
public struct Color { public float r, g, b, a; public static Color green => new Color { g = 1, a = 1 }; }
public struct Vector3 { public float x, y, z; }

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public override string ToString() => $"({x:0.##}, {y:0.##})";
}

public struct Rect
{
    public float x, y, width, height;
    public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
    public override string ToString() => $"({x:0.##}, {y:0.##}, {width:0.##}, {height:0.##})";
}

// Set by the host: the screen before Start, the frame's time, key and click (from the top left).
public static class Screen { public static int width, height; }
/// <summary>
/// deltaTime is a plain field set by the host and timeScale never touches it, unlike Unity, where
/// deltaTime is scaled by timeScale.
/// </summary>
public static class Time { public static float timeScale = 1, deltaTime; }
public enum KeyCode { Escape }

public static class Input
{
    public static KeyCode? key;
    public static Vector2? click;
    public static bool GetKeyDown(KeyCode code) => key == code;
    /// <summary>
    /// True only in a frame whose key the host set, like GetKeyDown here, unlike Unity, where
    /// GetKey stays true while the key is held.
    /// </summary>
    public static bool GetKey(KeyCode code) => key == code;
}

public static class GUI
{
    public static GUISkin skin;

    public static void DrawTexture(Rect position, Texture image) =>
        Console.WriteLine($"draw {image.name} {position}" + (GUIUtility.angle == 0 ? "" : $" turned {GUIUtility.angle:0.##} about {GUIUtility.pivot}"));

    /// <summary>
    /// Draws nothing and ignores text and style, giving true when this frame's click falls inside,
    /// unlike Unity, which draws the button.
    /// </summary>
    public static bool Button(Rect position, string text, GUIStyle style) => Input.click is Vector2 click && position.Contains(click);

    /// <summary>
    /// Sets the value from the clicked x across the rect, with no drawing or dragging, unlike
    /// Unity's slider, which draws itself.
    /// </summary>
    public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) =>
        Input.click is Vector2 click && position.Contains(click) ? leftValue + (click.x - position.x) / position.width * (rightValue - leftValue) : value;
}

public static class GUIUtility
{
    // The rotation in force for what is drawn next; the host sets angle to 0 before each OnGUI pass.
    public static float angle;
    public static Vector2 pivot;
    public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { GUIUtility.angle += angle; pivot = pivotPoint; }
}

public static class PlayerPrefs
{
    // Kept in memory; Save writes them as key=value lines to this file, which is read at first use.
    const string path = "PlayerPrefs.txt";
    static Dictionary<string, string> values = new();

    static PlayerPrefs()
    {
        if (File.Exists(path))
            foreach (var pair in File.ReadAllLines(path).Select(line => line.Split('=', 2)).Where(pair => pair.Length == 2))
                values[pair[0]] = pair[1];
    }

    public static bool HasKey(string key) => values.ContainsKey(key);
    public static string GetString(string key) => values.GetValueOrDefault(key, "");
    public static void SetString(string key, string value) => values[key] = value;
    /// <summary>
    /// Numbers are stored as text under one key, so GetInt parses a SetString value; Unity keeps
    /// each type apart and gives the default on a mismatch.
    /// </summary>
    public static int GetInt(string key) => int.TryParse(GetString(key), InvariantCulture, out var i) ? i : 0;
    public static void SetInt(string key, int value) => SetString(key, value.ToString(InvariantCulture));
    public static float GetFloat(string key) => float.TryParse(GetString(key), InvariantCulture, out var f) ? f : 0;
    public static void SetFloat(string key, float value) => SetString(key, value.ToString(InvariantCulture));
    public static void Save() => File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
    public static void DeleteAll() => values.Clear();
}

public static class Application
{
    // The level to load, read by the host; quitting tells the host to stop.
    public static int loadedLevel;
    public static bool quitting;

    public static void Quit() { Console.WriteLine("Application.Quit"); PlayerPrefs.Save(); quitting = true; }

    public static void OpenURL(string url) => Console.WriteLine("Application.OpenURL " + url);
    public static void LoadLevel(int index) { Console.WriteLine("Application.LoadLevel " + index); loadedLevel = index; }
}

public static class Resources
{
    public static Object Load(string path, Type systemTypeInstance) =>
        File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture2D { name = path } : null;
}

public enum AndroidActivityIndicatorStyle { Large }

public static class Handheld
{
    static AndroidActivityIndicatorStyle? style;
    public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) => Handheld.style = style;
    public static void StartActivityIndicator() => Console.WriteLine("activity indicator shows, style " + style);
}

public class WaitForSeconds { public WaitForSeconds(float seconds) { } }
