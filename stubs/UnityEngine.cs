// Stand-in for the Unity engine, with its part: scene loads, frames and invokes.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    public static void DontDestroyOnLoad(Object target)
    {
        Engine.kept.Add(target);
    }
}

public class MonoBehaviour : Object
{
    public GameObject gameObject;
    internal bool started;
    internal List<(string name, double due)> invokes = new();

    public void Invoke(string methodName, float time)
    {
        invokes.Add((methodName, Engine.time + time));
    }

    public void CancelInvoke(string methodName)
    {
        invokes.RemoveAll(invoke => invoke.name == methodName);
    }

    public static void print(object message)
    {
        Console.Error.WriteLine(message);
    }

    internal void Call(string method)
    {
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }
}

public class GameObject : Object
{
    public Transform transform = new();
    public bool activeSelf = true;

    public GameObject(string name)
    {
        this.name = name;
    }

    public void SetActive(bool value)
    {
        activeSelf = value;
    }

    public T AddComponent<T>() where T : MonoBehaviour, new()
    {
        var script = new T { gameObject = this };
        Engine.scripts.Add(script);
        return script;
    }
}

public class Transform
{
    public Vector3 position;
}

public record struct Vector3(float x, float y, float z);

public class AudioClip : Object
{
}

public class AudioSource
{
    public void PlayOneShot(AudioClip clip, float volumeScale)
    {
        Console.WriteLine("sound " + clip.name + " at volume " + volumeScale);
    }
}

public static class AudioListener
{
    public static bool pause;
}

public static class Time
{
    public static float timeScale = 1;
}

public static class PlayerPrefs
{
    static Dictionary<string, object> prefs = new();

    public static int GetInt(string key)
    {
        return prefs.GetValueOrDefault(key) as int? ?? 0;
    }

    public static string GetString(string key)
    {
        return prefs.GetValueOrDefault(key) as string ?? "";
    }

    public static void SetInt(string key, int value)
    {
        prefs[key] = value;
    }

    public static void SetString(string key, string value)
    {
        prefs[key] = value;
    }

    public static void DeleteAll()
    {
        prefs.Clear();
    }
}

public static class Application
{
    public static int loadedLevel;

    public static void LoadLevel(int index)
    {
        Engine.Load(index);
    }
}

public static class Engine
{
    public static Action<int> build;
    public static List<MonoBehaviour> scripts = new();
    public static HashSet<Object> kept = new();
    internal static double time;

    public static void Load(int level)
    {
        scripts.RemoveAll(script => !kept.Contains(script.gameObject));
        Application.loadedLevel = level;
        // The scene is built within this call, whereas Unity finishes a load in the next frame.
        build(level);
    }

    public static void Frame(float seconds)
    {
        // New scripts wake, then start, after the scene set their fields.
        var fresh = scripts.FindAll(script => !script.started);
        fresh.ForEach(script => script.started = true);
        // Awake runs here, not inside AddComponent as in Unity.
        fresh.ForEach(script => script.Call("Awake"));
        fresh.ForEach(script => script.Call("Start"));
        // Update runs on every script, even on inactive objects, unlike Unity.
        Array.ForEach(scripts.ToArray(), script => script.Call("Update"));
        time += seconds * Time.timeScale;
        foreach (var script in scripts.ToArray())
        {
            foreach (var due in script.invokes.FindAll(invoke => invoke.due <= time))
            {
                script.invokes.Remove(due);
                script.Call(due.name);
            }
        }
    }
}
