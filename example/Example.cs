// Plays the engine's part: builds the scenes, runs frames and turns typed lines into taps.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Example
{
    /// <summary>
    /// Rewarded video ad unit id; the first command-line argument replaces it, and an empty one
    /// makes the AdMob stub fail to load.
    /// </summary>
    public static string rewardedVideoID = "rewarded-video";

    public static void Main(string[] args)
    {
        rewardedVideoID = args.FirstOrDefault() ?? rewardedVideoID;
        // Must be set before Load, which calls build for scene 0.
        Engine.build = Build;
        Engine.Load(0);
        // The first pass steps an empty line, which only runs frames; the loop ends when ReadLine
        // gives null at end of input.
        for (var line = ""; line != null; line = Console.ReadLine())
            Console.WriteLine(Step(line));
    }

    public static void Build(int scene)
    {
        // Only scene 2 is the level; scenes 0 and 1 both build the menu.
        if (scene == 2)
        {
            var game = new GameObject("level").AddComponent<gameController>();
            game.player = new GameObject("player").AddComponent<FPSPlayer>().gameObject;
            // Start n sits at (n, 0, 10n), so start 3 is at z = 30.
            game.playerPosition = Enumerable.Range(1, 15).Select(n => Make("start", true, n)).ToArray();
            game.enemies = Enumerable.Range(1, 15).Select(n => Make("enemies " + n, false)).ToArray();
            game.main_menu = new[] { Make("win", false), Make("fail", false), Make("pause", false) };
            game.healthslider = new();
            game.score = new();
            game.audio = new();
            game.clip = new() { name = "headshot" };
            game.clip1 = new() { name = "start" };
            return;
        }
        // The ads object survives loads, so it is built only while Instance is null.
        if (AdsManager.Instance == null)
        {
            var ads = new GameObject("ads").AddComponent<AdsManager>();
            ads.bannerID = "top-banner";
            ads.largeBannerID = "large-banner";
            ads.unityGameID = "unity-game";
        }
        var menu = new GameObject("menu").AddComponent<mainmenu>();
        menu.network = new GameObject("network");
        menu.levels = Make("levels", false);
        // Range(3, 15) yields 3 to 17: level 3 reads enemies[2] = 5.
        menu.enemies = Enumerable.Range(3, 15).ToArray();
        new GameObject("rewarded").AddComponent<RewardedVideo_Admob>().rewardedVideoID = rewardedVideoID;
    }

    static GameObject Make(string name, bool active, int n = 0)
    {
        var made = new GameObject(name);
        made.transform.position = new Vector3(n, 0, n * 10);
        made.SetActive(active);
        return made;
    }

    public static string Step(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length > 0)
        {
            // The first word names the tap; it goes to the first script declaring a public
            // instance member of that name, and DeclaredOnly keeps inherited names such as Invoke
            // out.
            var script = Engine.scripts.FirstOrDefault(s => s.GetType().GetMember(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Any());
            if (script == null)
                return "no tap " + line;
            // Methods get the other words as int arguments; a member that is not a method is taken
            // as a field and set to true.
            var method = script.GetType().GetMethod(words[0]);
            if (method == null)
                script.GetType().GetField(words[0]).SetValue(script, true);
            else
                method.Invoke(script, words.Skip(1).Select(w => (object)int.Parse(w)).ToArray());
        }
        for (int i = 0; i < 5; i++)
            Engine.Frame(0.1f);
        var menu = mainmenu.menu;
        var game = gameController.instance;
        if (Application.loadedLevel < 2)
            return $"menu {Application.loadedLevel}: {Active(menu.levels, menu.network)} on, desert level {PlayerPrefs.GetInt("lvl")}, snow level {PlayerPrefs.GetInt("lvlsnow")}, time {Time.timeScale}";
        return $"level: player at {game.player.transform.position}, {Active(game.enemies)} on, health {game.healthslider.value}, score {game.score.text}, {Active(game.main_menu)} on, time {Time.timeScale}, audio paused {AudioListener.pause}";
    }

    static string Active(params GameObject[] all)
    {
        // DefaultIfEmpty gives no panel when nothing listed is active.
        return string.Join(" and ", all.Where(o => o.activeSelf).Select(o => o.name).DefaultIfEmpty("no panel"));
    }
}
