// Stand-in for the Unity engine: the members that src/ calls, with no rendering, sound or keyboard.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine;

public class Object
{
    public static readonly List<Component> scene = new();

    /// <summary>
    /// This stub scans only the Component list and includes components whose GameObject is
    /// inactive, whereas Unity's FindObjectOfType skips inactive objects.
    /// </summary>
    public static T FindObjectOfType<T>() where T : Object
    {
        return scene.OfType<T>().FirstOrDefault();
    }
}

public class GameObject : Object
{
    public bool activeSelf = true;

    public void SetActive(bool value)
    {
        activeSelf = value;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; set; }
}

public class MonoBehaviour : Component
{
}

public class ScriptableObject : Object
{
}

public class Animator : Component
{
    public readonly List<string> triggers = new();

    public bool isActiveAndEnabled
    {
        get
        {
            return gameObject.activeSelf;
        }
    }

    public void SetTrigger(string trigger)
    {
        triggers.Add(trigger);
    }
}

public class AudioClip : Object
{
}

public class AudioSource : Component
{
    /// <summary>
    /// This stub plays nothing, whereas Unity plays the clip.
    /// </summary>
    public void PlayOneShot(AudioClip clip)
    {
    }
}

public class Collider : Component
{
}

public class Material : Object
{
    public Color color;
}

public struct Color
{
    public static readonly Color white = new Color { r = 1, g = 1, b = 1, a = 1 };
    public float r, g, b, a;
}

public enum KeyCode
{
    Escape
}

public static class Input
{
    /// <summary>
    /// This stub always returns false; Unity reports a key pressed this frame.
    /// </summary>
    public static bool GetKeyDown(KeyCode key)
    {
        return false;
    }
}

public static class Time
{
    public static float timeScale = 1f;
}

public static class Application
{
    public static bool quitRequested;

    public static void Quit()
    {
        quitRequested = true;
    }
}

/// <summary>
/// Kept in a text file so saved values last between runs; a key's last line holds its value.
/// </summary>
public static class PlayerPrefs
{
    private const string path = "prefs.txt";

    public static int GetInt(string key, int defaultValue)
    {
        string line = (File.Exists(path) ? File.ReadLines(path) : []).LastOrDefault(line => line.StartsWith(key + "="));
        return line == null ? defaultValue : int.Parse(line.Substring(key.Length + 1));
    }

    public static void SetInt(string key, int value)
    {
        File.AppendAllLines(path, [key + "=" + value]);
    }
}

public class HeaderAttribute : System.Attribute
{
    public HeaderAttribute(string header)
    {
    }
}

public class SpaceAttribute : System.Attribute
{
}

public class SerializeField : System.Attribute
{
}

public class HideInInspector : System.Attribute
{
}
