// The console example: it does the host's part of the engine for the game's scripts and no more.
// It loads the menu scene, and level 1 when the menu asks for it, with the values a scene would
// hold; reads the commands `wait SECONDS`, `click X Y`, `bullet X Y Z` and `hit` from standard
// input; and prints what the screen shows when it changes, what the scripts ask of the engine and
// what they print. Its two arguments, when given, are the screen's width and height.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Example {

    // the menu scene: the menu script with the values set in its inspector
    public static live_manue LoadMenu()
    {
        GameObject menu = new GameObject("menu");
        Engine.scene.Clear();
        Engine.scene.Add(menu);
        live_manue live = menu.AddComponent<live_manue>();
        live.guiSkin = new GUISkin { customStyles = new[] { new GUIStyle(), new GUIStyle(), new GUIStyle() } };
        live.gamesplash = new Texture2D { name = "gamesplash" };
        live.empty_bg = new Texture2D { name = "empty_bg" };
        live.loadingtexture = new Texture2D { name = "loadingtexture" };
        live.progressBarFull = new Texture2D { name = "progressBarFull" };
        live.onbuttonclick = new AudioClip { name = "onbuttonclick" };
        return live;
    }

    // level 1: the player at the origin and one enemy 40 units away
    public static test LoadLevel1()
    {
        GameObject player = new GameObject("player");
        player.AddComponent<AudioSource>();
        GameObject enemy = new GameObject("enemy");
        enemy.transform.position = new Vector3(0, 0, 40);
        enemy.AddComponent<Animation>();
        test script = enemy.AddComponent<test>();
        script.Target = player.transform;
        script.tex = new Texture2D { name = "overlay" };
        Engine.scene.Clear();
        Engine.scene.AddRange(new[] { player, enemy });
        return script;
    }

    // a bullet in flight, as the gun fires it
    public static GameObject Bullet(Vector3 position)
    {
        GameObject bullet = new GameObject("bullet") { tag = "Bullet" };
        bullet.transform.position = position;
        Engine.scene.Add(bullet);
        return bullet;
    }

    // what the physics engine tells the enemy when a bullet strikes it
    public static void Hit(test enemy)
    {
        enemy.OnCollisionEnter(new Collision { other = new GameObject("bullet") { tag = "Bullet" }.transform });
    }

    public static void Main(string[] args)
    {
        if (args.Length == 2)
        {
            Screen.width = int.Parse(args[0]);
            Screen.height = int.Parse(args[1]);
        }
        LoadMenu();
        test enemy = null;
        string shown = null, line;
        int told = 0;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            float[] n = words.Skip(1).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
            string command = words.FirstOrDefault();
            if (command == "wait")
                Engine.Wait(n[0]);
            else if (command == "click")
                Engine.Click(n[0], n[1]);
            else if (command == "bullet")
                Bullet(new Vector3(n[0], n[1], n[2]));
            else if (command == "hit" && enemy != null && enemy.gameObject)
                Hit(enemy);
            else
                Console.WriteLine("? " + line);
            string[] said = Engine.log.Skip(told).ToArray();
            told = Engine.log.Count;
            foreach (string request in Collapse(said))
                Console.WriteLine(request);
            string screen = "screen:" + string.Concat(GUI.drawn.Select(d => "\n  " + d));
            if (screen != shown)
                Console.WriteLine(shown = screen);
            if (said.Contains("LoadLevel 1"))
            {
                Console.WriteLine("level 1 loads, gun_check " + GunHanddle.gun_check);
                enemy = LoadLevel1();
            }
            if (enemy != null)
                Console.WriteLine("enemy: position " + enemy.transform.position
                    + ", distance " + (int)Vector3.Distance(enemy.Target.position, enemy.transform.position)
                    + ", animation " + (enemy.animation.playing ?? "none")
                    + ", overlay " + (GUI.drawn.Any(d => d.StartsWith("texture overlay")) ? "shows" : "hidden")
                    + (enemy.gameObject ? "" : ", destroyed"));
            if (said.Contains("Quit"))
                break;
        }
    }

    // A run of lines that differ only in their closing number shows as its last line and a count.
    static IEnumerable<string> Collapse(IEnumerable<string> lines)
    {
        List<string> shown = new List<string>();
        string shape = null;
        int run = 0;
        foreach (string l in lines)
        {
            string next = Regex.Replace(l, @"[\d.]+$", "");
            if (next == shape)
                shown[^1] = l + " (x" + ++run + ")";
            else
            {
                shown.Add(l);
                shape = next;
                run = 1;
            }
        }
        return shown;
    }
}
