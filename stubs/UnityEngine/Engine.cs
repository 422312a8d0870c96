// Stand-in for the Unity engine: the scene and its frame loop, time, screen, input, art and saved
// data, and what the scripts ask of the engine (a URL, a level, quitting, the spinner), recorded
// and printed by the host, never carried out.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

public static class Engine {

    public const float step = 0.02f;
    public static readonly List<GameObject> scene = new List<GameObject>();
    // the requests to the engine and the scripts' prints, in order
    public static readonly List<string> log = new List<string>();

    // One frame: time goes on, due objects are destroyed, due Invoke calls and coroutines run,
    // then each script's Start (its first frame only), Update and OnGUI.
    public static void Frame()
    {
        Time.time += step;
        foreach (GameObject due in scene.Where(o => o.destroyAt <= Time.time).ToArray())
        {
            due.destroyed = true;
            scene.Remove(due);
        }
        MonoBehaviour[] scripts = scene.SelectMany(o => o.scripts).ToArray();
        foreach (MonoBehaviour script in scripts)
            script.RunDue();
        foreach (MonoBehaviour script in scripts.Where(s => !s.started))
        {
            script.started = true;
            script.Call("Start");
        }
        foreach (MonoBehaviour script in scripts)
            script.Call("Update");
        GUI.drawn.Clear();
        foreach (MonoBehaviour script in scripts)
            script.Call("OnGUI");
        Input.click = null;
    }

    public static void Wait(float seconds)
    {
        for (float end = Time.time + seconds; Time.time < end - step / 2; )
            Frame();
    }

    // a frame with the click, then one that shows what it did
    public static void Click(float x, float y)
    {
        Input.click = new Vector2(x, y);
        Frame();
        Frame();
    }
}

public static class Time {

    public static float time;
}

public static class Screen {

    public static int width = 800, height = 480;
}

public static class Input {

    // where the player clicks in this frame, if anywhere
    public static Vector2? click;

    // There is no keyboard to feed it.
    public static bool GetKeyDown(KeyCode key)
    {
        return false;
    }
}

public static class Application {

    public static void OpenURL(string url)
    {
        Engine.log.Add("OpenURL " + url);
    }

    public static void Quit()
    {
        Engine.log.Add("Quit");
    }

    public static void LoadLevel(int index)
    {
        Engine.log.Add("LoadLevel " + index);
    }
}

public static class Handheld {

    public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
    {
        Engine.log.Add("spinner style " + style);
    }

    public static void StartActivityIndicator()
    {
        Engine.log.Add("spinner starts");
    }
}

public static class Resources {

    // The game's art, src/Resources, is built into the game's assembly, as the engine packs it.
    public static Object Load(string path)
    {
        string packed = "Resources/" + path + ".png";
        if (!AppDomain.CurrentDomain.GetAssemblies().Any(a => !a.IsDynamic && a.GetManifestResourceInfo(packed) != null))
            return null;
        return new Texture2D { name = path };
    }
}

// Ints by key, kept in a plain text file of key=value lines that PLAYERPREFS_FILE names
// (playerprefs.txt in the working folder by default). Each SetInt writes the file.
public static class PlayerPrefs {

    static string file { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; } }

    static Dictionary<string, int> Read()
    {
        if (!File.Exists(file))
            return new Dictionary<string, int>();
        return File.ReadAllLines(file).Select(l => l.Split('=')).Where(p => p.Length == 2).ToDictionary(p => p[0].Trim(), p => int.Parse(p[1]));
    }

    public static bool HasKey(string key)
    {
        return Read().ContainsKey(key);
    }

    public static int GetInt(string key)
    {
        return Read().GetValueOrDefault(key);
    }

    public static void SetInt(string key, int value)
    {
        Dictionary<string, int> all = Read();
        all[key] = value;
        File.WriteAllLines(file, all.Select(p => p.Key + "=" + p.Value));
    }

    // Nothing waits to be written.
    public static void Save()
    {
    }
}

public static class Random {

    static readonly System.Random random = new System.Random();

    public static float Range(float min, float max)
    {
        return min + (float)random.NextDouble() * (max - min);
    }
}

public static class Mathf {

    public static float Clamp01(float value)
    {
        return Math.Clamp(value, 0, 1);
    }
}
}
