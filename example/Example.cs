// The start: plays Unity's part for the play level.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Level
{
    /// <summary>
    /// Public so tests, which import Level statically, can read the UI's skin and Mode after a
    /// frame.
    /// </summary>
    public static GameUI ui;
    static GameManager game;
    static Animator anim;
    static List<Text> texts;
    static DamageManager health;
    /// <summary>
    /// PlayerPrefs key for the cleared flag; for example, difficulty 2 gives "isLvCleared2", and
    /// Run prints its stored value each frame.
    /// </summary>
    static string cleared;
    /// <summary>
    /// A line equal to one of these names runs the method of that name on the GamePlayManager's
    /// components.
    /// </summary>
    static string[] messages = { "cangeWeapon", "LaunchWeapon", "switchCamera", "pauseButton", "resumeButton", "backToMainButton", "jet_roll", "GameOver" };

    public static void Main(string[] args)
    {
        Build(args.Length > 0 ? int.Parse(args[0]) : 3, args.Length > 1 ? int.Parse(args[1]) : 2);
        string line;
        while ((line = Console.ReadLine()) != null)
            Console.WriteLine(Run(line));
    }

    public static void Build(int targetToKill, int difflevel)
    {
        // Resets only the object list; PlayerPrefs, timeScale and the loaded level persist across
        // builds.
        GameObject.All.Clear();
        texts = new();
        cleared = "isLvCleared" + difflevel;
        LevelLoader loader = new GameObject("LevelLoader").AddComponent<LevelLoader>();
        loader.targetToKill = targetToKill;
        loader.difflevel = difflevel;

        GameObject manager = new GameObject("GamePlayManager");
        game = manager.AddComponent<GameManager>();
        ui = manager.AddComponent<GameUI>();
        ui.skin = new GUISkin();
        ui.EndGamePanel = Hidden("EndGamePanel");
        ui.GameOverPanel = Hidden("GameOverPanel");
        ui.PausePanel = Hidden("PausePanel");
        ui.LoadingPanel = Hidden("LoadingPanel");
        ui.CriticalAlert = Hidden("CriticalAlert");
        ui.WeaponIcon = new[] { new GameObject("Icon1"), Hidden("Icon2") };
        // Show's call order is the printed order: kills, scores, health, ammo, reload, then the
        // end texts.
        ui.TotalKill = Show(manager);
        ui.Scores = Show(manager);
        ui.Health = Show(manager);
        ui.AmmoCount = Show(manager);
        ui.RealoadProgress = Show(new GameObject("RelaodingProgress"));
        // These sit on the hidden EndGamePanel, so Run leaves them out until that panel is
        // activated.
        ui.EndKilled = Show(ui.EndGamePanel);
        ui.EndScores = Show(ui.EndGamePanel);
        ui.EndBonus = Show(ui.EndGamePanel);
        ui.EndCoinsEarned = Show(ui.EndGamePanel);

        GameObject jet = new GameObject("F16_Fighter");
        jet.AddComponent<PlayerController>().Cameras = new[] { new GameObject("Camera1"), Hidden("Camera2") };
        // A reload time of 0.125 with the stub's 1/32 deltaTime takes 0.25 off ReloadingProcess
        // per frame, so an empty weapon refills after four frames.
        jet.AddComponent<WeaponController>().WeaponLists = new[] { new Weapon { Ammo = 2, MaxAmmo = 2, ReloadTime = 0.125f },
            new Weapon { Ammo = 20, MaxAmmo = 20, ReloadTime = 0.125f } };
        health = jet.AddComponent<DamageManager>();
        anim = jet.AddComponent<Animator>();
        new GameObject("PlayAgain");
        // Start reaches every component only after all the fields above are set, so Start methods
        // can use them.
        Send("Start");
    }

    static GameObject Hidden(string name)
    {
        GameObject g = new GameObject(name);
        g.SetActive(false);
        return g;
    }

    static Text Show(GameObject on)
    {
        Text t = on.AddComponent<Text>();
        texts.Add(t);
        return t;
    }

    /// <summary>
    /// Iterates over a copy, so handlers may add or destroy objects mid-pass; new objects get only
    /// later messages.
    /// </summary>
    static void Send(string message) => GameObject.All.ToList().ForEach(g => g.SendMessage(message));

    /// <summary>
    /// Any other line, including an empty one, only advances a frame; "AddScore" or "HP" without a
    /// number throws.
    /// </summary>
    public static string Run(string line)
    {
        string[] words = line.Split(' ');
        if (messages.Contains(line))
            ui.gameObject.SendMessage(line);
        else if (words[0] == "AddScore")
            game.AddScore(int.Parse(words[1]));
        else if (words[0] == "HP")
            health.HP = int.Parse(words[1]);
        else if (line == "Escape")
            Input.pressed = KeyCode.Escape;

        Send("Update");
        // Paused frames skip FixedUpdate; Update still runs, with a deltaTime of 0.
        if (Time.timeScale > 0)
            Send("FixedUpdate");
        Send("OnGUI");
        Input.pressed = null;

        // Prints only enabled texts on active objects, then the names of active objects in
        // creation order, then the global state.
        return string.Join(" | ", texts.Where(t => t.enabled && t.gameObject.activeSelf).Select(t => t.text))
            + " | active: " + string.Join(" ", GameObject.All.Where(g => g.activeSelf).Select(g => g.name))
            + $" | timeScale {Time.timeScale} | level {Application.loadedLevel} | played {anim.played}"
            + $" | totalCoins {PlayerPrefs.GetInt("totalCoins")} | {cleared} {PlayerPrefs.GetInt(cleared)}";
    }
}
