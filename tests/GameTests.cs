using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// What the menu and the enemy do, run through the example's scenes and the stand-in's frames.
// The statics are shared, so every test starts as a new run of the program would.
public class GameTests {

    public GameTests()
    {
        // GetTempFileName creates an empty file and PlayerPrefs reads this variable on each call,
        // so saved TotalScore and GunOpen start empty and never carry over from another test.
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.GetTempFileName());
        Time.time = 0;
        Engine.log.Clear();
        Screen.width = 800;
        Screen.height = 480;
        live_manue.showtitle = true;
        // -1 is neither gun, so the later asserts of 0 and 1 show that the menu set it.
        GunHanddle.gun_check = -1;
    }

    // the program started anew, past its splash and loading bar
    static live_manue MainMenu()
    {
        // Resetting time and showtitle here lets one test start the menu twice, as
        // LockedGun_IsBoughtFor300_AndStaysOpenAfterRestart does to act as a restart on the same
        // saved file.
        Time.time = 0;
        live_manue.showtitle = true;
        live_manue menu = Example.LoadMenu();
        // 12 s is past the main menu's appearance, which the start-up test places between 11.0 and
        // 11.2 s.
        Engine.Wait(12);
        return menu;
    }

    static void WeaponScreen()
    {
        MainMenu();
        // Each Click ends with a frame that draws the new screen, so the next Click finds Lake
        // among the map's buttons.
        Click("MainMenu/Play");
        Click("LevelsMenu/Lake");
    }

    // clicks the middle of the button drawn with that picture
    static void Click(string picture)
    {
        // Single fails the test when the picture is missing or drawn twice; the trailing " ("
        // stops a name from matching a longer one that begins with it.
        string button = GUI.drawn.Single(d => d.StartsWith("button " + picture + " ("));
        // Reads the rectangle from its printed form: "(32, 45, 192, 75)" gives 32, 45, 192 and 75,
        // so the click lands at (128, 82.5).
        float[] r = button.Substring(button.LastIndexOf('(') + 1).TrimEnd(')').Split(", ").Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
        Engine.Click(r[0] + r[2] / 2, r[1] + r[3] / 2);
    }

    static bool Shows(string what)
    {
        return GUI.drawn.Any(d => d.StartsWith(what + " ("));
    }

    [Fact]
    public void StartUp_ShowsSplashThenLoadingBarThenMainMenu()
    {
        Example.LoadMenu();
        Engine.Wait(3.9f);
        // At 3.9 s only the splash is drawn, filling the 800 by 480 screen.
        Assert.Equal(new[] { "texture gamesplash (0, 0, 800, 480)" }, GUI.drawn);
        Engine.Wait(0.2f);
        Assert.True(Shows("texture Loading"));
        Assert.True(Shows("texture progressBarFull"));
        Engine.Wait(6.9f);
        Assert.True(Shows("texture Loading"));
        Engine.Wait(0.2f);
        Assert.True(Shows("button MainMenu/Play"));
    }

    [Fact]
    public void Play_ShowsMapWithBalance_BackReturnsWithClickSound()
    {
        PlayerPrefs.SetInt("TotalScore", 120);
        MainMenu();
        Click("MainMenu/Play");
        Assert.True(Shows("texture LevelsMenu/Level_bg"));
        Assert.True(Shows("label $ 120"));
        Click("Back");
        Assert.True(Shows("button MainMenu/Play"));
        Assert.Contains("menu: PlayOneShot onbuttonclick", Engine.log);
    }

    [Fact]
    public void LakeMap_ShowsWeaponsWithBalance_BackReturnsToMap()
    {
        PlayerPrefs.SetInt("TotalScore", 120);
        WeaponScreen();
        Assert.True(Shows("texture LevelsMenu/Weapon_bg"));
        Assert.True(Shows("label $ 120"));
        Click("Back");
        Assert.True(Shows("texture LevelsMenu/Level_bg"));
    }

    [Fact]
    public void Shotgun_StartsSpinnerAndLoadsLevel1WithGun0()
    {
        WeaponScreen();
        Click("LevelsMenu/Short Gun");
        Assert.Equal(0, GunHanddle.gun_check);
        Assert.Equal(new[] { "spinner style Large", "spinner starts", "LoadLevel 1" }, Engine.log.Where(l => !l.StartsWith("print")));
    }

    [Fact]
    public void LockedGun_IsBoughtFor300_AndStaysOpenAfterRestart()
    {
        PlayerPrefs.SetInt("TotalScore", 500);
        WeaponScreen();
        Click("LevelsMenu/870MCS");
        // 500 minus the price of 300 leaves 200, and the gun now shows its Mcsgun_off picture with
        // GunOpen saved as 1.
        Assert.True(Shows("label $ 200"));
        Assert.True(Shows("button LevelsMenu/Mcsgun_off"));
        Assert.Equal(1, PlayerPrefs.GetInt("GunOpen"));
        WeaponScreen();
        Assert.True(Shows("button LevelsMenu/Mcsgun_off"));
        Assert.True(Shows("label $ 200"));
    }

    [Fact]
    public void LockedGun_Needs300Points_Exactly300LeavesNothing()
    {
        PlayerPrefs.SetInt("TotalScore", 299);
        WeaponScreen();
        Click("LevelsMenu/870MCS");
        // At 299 the click buys nothing: the balance, the 870MCS button and a GunOpen of 0, which
        // GetInt gives for a missing key, all stay.
        Assert.True(Shows("label $ 299"));
        Assert.True(Shows("button LevelsMenu/870MCS"));
        Assert.Equal(0, PlayerPrefs.GetInt("GunOpen"));
        // The score is rewritten while the weapon screen is up and the next click buys with it,
        // leaving $ 0, so exactly 300 is enough.
        PlayerPrefs.SetInt("TotalScore", 300);
        Click("LevelsMenu/870MCS");
        Assert.True(Shows("label $ 0"));
        Assert.Equal(1, PlayerPrefs.GetInt("GunOpen"));
    }

    [Fact]
    public void OpenGun_LoadsLevel1WithGun1()
    {
        PlayerPrefs.SetInt("GunOpen", 1);
        WeaponScreen();
        Click("LevelsMenu/Mcsgun_off");
        Assert.Equal(1, GunHanddle.gun_check);
        Assert.Contains("LoadLevel 1", Engine.log);
    }

    [Fact]
    public void RateUsAndMore_OpenStorePages()
    {
        MainMenu();
        Click("MainMenu/Rate");
        Click("MainMenu/More");
        Assert.Equal(new[] {
            "OpenURL https://play.google.com/store/apps/details?id=com.ixrivan.DuckHunting",
            "OpenURL https://play.google.com/store/search?q=pub%3AIxriVan" }, Engine.log.Where(l => l.StartsWith("OpenURL")));
    }

    [Fact]
    public void Exit_OpensQuitDialog_NoReturns_YesQuits()
    {
        MainMenu();
        Click("MainMenu/Exit");
        Assert.True(Shows("texture MainMenu/Exit_bg"));
        Click("No");
        Assert.True(Shows("button MainMenu/Play"));
        Click("MainMenu/Exit");
        Click("Yes");
        Assert.Contains("Quit", Engine.log);
    }

    [Fact]
    public void SoundButton_StopsAndPlaysMusic()
    {
        live_manue menu = MainMenu();
        Click("MainMenu/Music_on");
        Assert.False(menu.audio.isPlaying);
        Assert.Equal("menu: Stop", Engine.log.Last(l => l.StartsWith("menu:")));
        Assert.True(Shows("button MainMenu/Music_off"));
        Assert.False(Shows("button MainMenu/Music_on"));
        Click("MainMenu/Music_off");
        Assert.True(menu.audio.isPlaying);
        Assert.True(Shows("button MainMenu/Music_on"));
    }

    [Fact]
    public void AboutWindow_ShowsHelp_BackClosesWithClickSound()
    {
        live_manue menu = MainMenu();
        menu.helpdialog = true;
        Engine.Frame();
        Assert.True(Shows("texture Help"));
        Click("back");
        Assert.False(menu.helpdialog);
        Assert.True(Shows("button MainMenu/Play"));
        Assert.Contains("menu: PlayOneShot onbuttonclick", Engine.log);
    }

    [Fact]
    public void LevelButton_LoadsUnlockedLevel_LockedOneWhoseKeyIsMissingShowsLock()
    {
        live_manue menu = MainMenu();
        Input.click = new Vector2(150, 150);
        menu.createLevelItem(1, 100, 100, 200, 100, menu.level5Texture);
        Assert.Contains("LoadLevel 1", Engine.log);
        Engine.log.Clear();
        GUI.drawn.Clear();
        // GUI.Button clears Input.click when a button takes it, so the click must be set again for
        // the second call.
        Input.click = new Vector2(150, 150);
        menu.createLevelItem(2, 100, 100, 200, 100, menu.level6Texture);
        Assert.Empty(Engine.log);
        Assert.Contains("button LevelsMenu/lock (138, 109, 40, 60)", GUI.drawn);
    }

    [Fact]
    public void Layout_ScalesFromReferenceScreen()
    {
        // 1280 by 720 is 1.6 by 1.5 times the default 800 by 480; the Back rectangle asserted
        // below divides by these to (20, 30, 120, 50).
        Screen.width = 1280;
        Screen.height = 720;
        MainMenu();
        Assert.True(Shows("button MainMenu/Play"));
        Click("MainMenu/Play");
        Assert.Contains("button Back (32, 45, 192, 75)", GUI.drawn);
        Assert.Contains("texture LevelsMenu/Level_bg (0, 0, 1280, 720)", GUI.drawn);
    }

    [Fact]
    public void Enemy_RunsWithin30_StopsAndAttacksWithin25()
    {
        test enemy = Example.LoadLevel1();
        enemy.transform.position = new Vector3(0, 0, 26);
        Engine.Wait(0.1f);
        Assert.Equal("run", enemy.animation.playing);
        Assert.Empty(GUI.drawn);
        enemy.Walk_To_Player();
        Engine.Wait(1.5f);
        Vector3 stopped = enemy.transform.position;
        Assert.Equal("swing1", enemy.animation.playing);
        Assert.Equal(new[] { "texture overlay (0, 0, 800, 480)" }, GUI.drawn);
        List<float> sounds = new List<float>();
        // 150 frames make 3 s; the player's AudioSource must play two or three times, at least 1 s
        // apart, while the enemy stays where it stopped.
        for (int frame = 0; frame < 150; frame++)
        {
            int told = Engine.log.Count;
            Engine.Frame();
            if (Engine.log.Skip(told).Contains("player: Play"))
                sounds.Add(Time.time);
        }
        Assert.Equal(stopped, enemy.transform.position);
        Assert.InRange(sounds.Count, 2, 3);
        Assert.All(sounds.Skip(1).Zip(sounds, (later, sooner) => later - sooner), gap => Assert.True(gap >= 1));
        for (int hit = 0; hit < 5; hit++)
            Example.Hit(enemy);
        int dying = Engine.log.Count;
        Engine.Wait(2.5f);
        Assert.Equal("die", enemy.animation.playing);
        Assert.DoesNotContain("player: Play", Engine.log.Skip(dying));
    }

    [Fact]
    public void Enemy_FirstHitSwingsThenChases_FifthKills()
    {
        test enemy = Example.LoadLevel1();
        Engine.Frame();
        Example.Hit(enemy);
        Engine.Wait(0.9f);
        Assert.Equal("swing1", enemy.animation.playing);
        Assert.Equal(new Vector3(0, 0, 40), enemy.transform.position);
        Engine.Wait(0.2f);
        Assert.Equal("run", enemy.animation.playing);
        // Running toward the player at the origin faces -z, after a sideways jump to a whole x of
        // at most 9 either way.
        Assert.Equal(new Vector3(0, 0, -1), enemy.transform.forward);
        float jump = enemy.transform.position.x;
        Assert.True(jump == (int)jump && Math.Abs(jump) <= 9);
        float z = enemy.transform.position.z;
        Example.Hit(enemy);
        Example.Hit(enemy);
        Example.Hit(enemy);
        Engine.Wait(1.1f);
        Assert.Equal("run", enemy.animation.playing);
        Assert.Equal(jump, enemy.transform.position.x);
        Assert.True(enemy.transform.position.z < z - 3);
        Example.Hit(enemy);
        Assert.Equal("die", enemy.animation.playing);
        Vector3 fell = enemy.transform.position;
        Engine.Wait(2.9f);
        // Object's implicit bool turns false once Engine.Frame has marked the object destroyed:
        // still there 2.9 s after dying, gone by 3.1 s.
        Assert.True(enemy.gameObject);
        Assert.Equal(fell, enemy.transform.position);
        Engine.Wait(0.2f);
        Assert.False(enemy.gameObject);
    }

    [Fact]
    public void Enemy_SixthHitMatchesNoBranch()
    {
        test enemy = Example.LoadLevel1();
        for (int hit = 0; hit < 5; hit++)
            Example.Hit(enemy);
        Engine.Wait(1);
        // A sixth hit, a second after the fifth, leaves die playing, and the body is still removed
        // within 3.1 s of the fifth hit.
        Example.Hit(enemy);
        Assert.Equal("die", enemy.animation.playing);
        Engine.Wait(2.1f);
        Assert.False(enemy.gameObject);
    }

    [Fact]
    public void Enemy_DodgesBulletWithin10_SecondChaseAfter2s_DevalueResets()
    {
        test enemy = Example.LoadLevel1();
        Engine.Frame();
        // The bullet at z 31 is 9 units from the enemy at z 40, so DistBull reads 9 after one
        // frame and the print appears.
        GameObject bullet = Example.Bullet(new Vector3(0, 0, 31));
        Engine.Frame();
        Assert.Equal(9, enemy.DistBull);
        Assert.Contains("print active...........................", Engine.log);
        Engine.Wait(1.9f);
        Assert.Null(enemy.animation.playing);
        Engine.Wait(0.2f);
        Assert.Equal("run", enemy.animation.playing);
        float z = enemy.transform.position.z;
        Engine.Wait(0.5f);
        Assert.True(enemy.transform.position.z < z - 1);
        // A delay of 0 removes the bullet at the start of the next Frame, before the scripts'
        // Update, so after devalue DistBull is back to 100.
        UnityEngine.Object.Destroy(bullet, 0);
        enemy.devalue();
        Engine.Frame();
        Assert.Equal(100, enemy.DistBull);
    }

    [Fact]
    public void Enemy_DodgesOnlyOnce()
    {
        test enemy = Example.LoadLevel1();
        // A bullet 5 units away starts the dodge; with it still in the scene through five hits and
        // a second of frames, the print appears only once.
        Example.Bullet(new Vector3(0, 0, 35));
        Engine.Frame();
        for (int hit = 0; hit < 5; hit++)
            Example.Hit(enemy);
        Engine.Wait(1);
        Assert.Single(Engine.log, "print active...........................");
    }
}
