// The engine's host part, played by hand: builds the menu (scene 0) and a level (scene 1) on the
// engine stand-in, then reads one command a line, runs a frame and prints what changed on screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Opsive.ThirdPersonController.Demos.Adventure;
using Opsive.ThirdPersonController.Wrappers;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Each registered action builds the objects of one scene when SceneManager loads that index: 0 is
/// the menu and 1 the level.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        SceneManager.Register(0, MainMenu);
        SceneManager.Register(1, Level);
    }

    /// <summary>
    /// The GameObject constructor adds the object to SceneManager.objects, so every object made
    /// here joins the scene being built. A hidden object is switched off before any frame can run
    /// its Awake.
    /// </summary>
    static GameObject Obj(string name, bool active = true)
    {
        var obj = new GameObject(name);
        obj.SetActive(active);
        return obj;
    }

    /// <summary>
    /// The component's gameObject is the only handle kept to the new object.
    /// </summary>
    static T Add<T>(string name, bool active = true) where T : Component, new()
    {
        return Obj(name, active).AddComponent<T>();
    }

    static void MainMenu()
    {
        // Both menu managers share the one clip.
        var tick = new AudioClip();
        var main = Add<MainMenuManager>("MainMenuManager");
        main.gameObject.AddComponent<AudioSource>();
        main.soundOn = Obj("soundOn");
        main.soundOff = Obj("soundOff", false);
        main.LevelsPanel = Obj("LevelsPanel", false);
        main.MainMenuBtn = Obj("MainMenuBtn");
        main.QuitPanel = Obj("QuitPanel", false);
        main.BG = Obj("BG");
        main.tick = tick;

        var levels = Add<mainMenuLevelsManager>("mainMenuLevelsManager");
        levels.gameObject.AddComponent<AudioSource>();
        levels.LoadingPanel = Obj("LoadingPanel", false);
        levels.tick = tick;
        // The fields are found by name. Levels 2 to 10 each get a hidden button and a shown lock:
        // for n = 2 these are level2 and level2Lock. Level 1 gets neither.
        for (int n = 2; n <= 10; n++)
        {
            typeof(mainMenuLevelsManager).GetField("level" + n).SetValue(levels, Obj("level" + n, false));
            typeof(mainMenuLevelsManager).GetField("level" + n + "Lock").SetValue(levels, Obj("level" + n + "Lock"));
        }

        var shop = Add<CharacterSelect>("CharacterSelect");
        shop.characters = new List<GameObject>();
        // Nine characters, and only character0 starts shown.
        for (int n = 0; n < 9; n++)
            shop.characters.Add(Obj("character" + n, n == 0));
        shop.characterSelectCamera = Add<Camera>("characterSelectCamera");
        shop.characterSelectCamera.depth = -2;
        shop.mainCanvas = Obj("mainCanvas");
        shop.characterCanvas = Obj("characterCanvas");
        // These reuse the main menu manager's objects, so both scripts switch the same objects.
        shop.levelPanel = main.LevelsPanel;
        shop.BG = main.BG;
        shop.Loading = Obj("Loading", false);
        shop.buyButton = Obj("buyButton");
        shop.selectButton = Obj("selectButton");
        shop.priceText = Add<Text>("priceText");
        shop.playerXPText = Add<Text>("playerXPText");
        shop.msgText = Add<Text>("msgText");
    }

    static void Level()
    {
        var game = Add<GameManager>("GameManager");
        game.gameObject.AddComponent<AudioSource>();
        game.BloodSplatterImg = Obj("BloodSplatterImg", false);
        game.healthFg = Add<Image>("healthFg");
        game.gameOverTxt = Add<Text>("gameOverTxt");
        game.fpsPlayer = Obj("fpsPlayer");
        game.target = Add<Text>("target");
        game.TimerTxt = Add<Text>("TimerTxt");
        game.PauseDialogue = Obj("PauseDialogue", false);
        game.GameOverDialogue = Obj("GameOverDialogue", false);
        game.MissionCompDialogue = Obj("MissionCompDialogue", false);
        game.MLCSDialogue = Obj("MLCSDialogue", false);
        game.Controls = Obj("Controls", false);
        // Index n - 1 holds level n. Each timer is 120 + 30 * index seconds, so Level1 has 120 s
        // and Level10 has 390 s.
        game.Levels = new GameObject[10];
        game.PlayerPos = new GameObject[10];
        game.timers = new float[10];
        for (int n = 0; n < 10; n++)
        {
            game.Levels[n] = Obj("Level" + (n + 1), false);
            game.PlayerPos[n] = Obj("PlayerPos" + (n + 1), false);
            game.timers[n] = 120 + 30 * n;
        }
        game.SwimInfo = Obj("SwimInfo", false);

        var characters = Add<LoadCharacter>("LoadCharacter");
        // Fills Level1Characters through Level10Characters by name, each with nine hidden objects
        // such as Level3Character4.
        for (int n = 1; n <= 10; n++)
        {
            var list = new List<GameObject>();
            for (int c = 0; c < 9; c++)
                list.Add(Obj("Level" + n + "Character" + c, false));
            typeof(LoadCharacter).GetField("Level" + n + "Characters").SetValue(characters, list);
        }

        // Camera.main looks for an active object tagged "MainCamera", and the level tests expect
        // Destination to react only to the "Player" collider.
        Add<Collider>("Player").gameObject.tag = "Player";
        Add<Collider>("Destination").gameObject.AddComponent<Destination>();
        Add<Camera>("Main Camera").gameObject.tag = "MainCamera";
        Add<cameraChange>("cameraChange").Camera1 = Add<Camera>("Camera1");
        Add<AudioSource>("Speaker").gameObject.AddComponent<AudioEvent>();
        // IsAlive(true) also checks children. Effect lasts 2 s and its child Sparks 3 s, so the
        // pair counts as alive until 3 s after activation.
        var effect = Add<ParticleSystem>("Effect");
        effect.duration = 2;
        var sparks = Add<ParticleSystem>("Sparks");
        sparks.duration = 3;
        sparks.transform.SetParent(effect.transform);
        effect.gameObject.AddComponent<CFX_AutoDestructShuriken>();
    }
}

public static class Program
{
    /// <summary>
    /// The previous frame's values, keyed by object name or by name plus ".text" or ".fillAmount".
    /// Each frame prints only what differs from them.
    /// </summary>
    static Dictionary<string, string> shown = new Dictionary<string, string>();
    /// <summary>
    /// The scene index at the time of that snapshot.
    /// </summary>
    static int level;

    public static void Main()
    {
        // Scenes must be registered before the load runs. LoadScene only marks the index as
        // pending, and the first Frame builds the menu and prints it.
        Scenes.Register();
        SceneManager.LoadScene(0);
        Frame();
        string line;
        // Ends at the end of input, or once a script calls Application.Quit.
        while (!Application.isQuitting && (line = Console.ReadLine()) != null)
        {
            // Runs of spaces are dropped, so an empty line gives no words and is reported as an
            // unknown command.
            var error = Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            if (error != null)
                Console.WriteLine("? " + error + ": " + line);
        }
    }

    static string Run(string[] words)
    {
        // "click GameManager.PauseFunc" gives the target ["GameManager", "PauseFunc"]. click and
        // set need exactly these two parts.
        var target = words.Length > 1 ? words[1].Split('.') : new string[0];
        switch (words.Length > 0 ? words[0] : "")
        {
            case "click":
                // Takes the first matching component anywhere in the scene. GetMethod without
                // flags finds public methods only.
                var component = SceneManager.objects.SelectMany(o => o.GetComponents<Component>())
                    .FirstOrDefault(c => target.Length == 2 && c.GetType().Name == target[0]);
                var method = component?.GetType().GetMethod(target[1]);
                if (method == null)
                    return "no such button";
                method.Invoke(component, null);
                Frame();
                return null;
            case "key":
                // The key reads as down in the first frame and as up in the second.
                if (words.Length != 2 || !Enum.TryParse(words[1], out KeyCode key))
                    return "no such key";
                Input.Press(key);
                Frame();
                Input.Release(key);
                Frame();
                return null;
            case "wait":
                // Frames are 1/30 s each, so "wait 0.5" runs 15 frames. While Time.timeScale is 0,
                // these frames add no game time.
                if (words.Length != 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                    return "not a number of seconds";
                for (int i = 0; i < Math.Round(seconds * 30); i++)
                    Frame();
                return null;
            case "send":
                // "send Destination OnTriggerEnter Player" calls OnTriggerEnter on each behaviour
                // of Destination, passing Player's Collider. Without a fourth word the value is
                // null.
                var receiver = words.Length > 2 ? Find(words[1]) : null;
                var other = words.Length > 3 ? Find(words[3]) : null;
                if (receiver == null || words.Length > 3 && other == null)
                    return "no such object";
                receiver.SendMessage(words[2], other?.GetComponent<Collider>());
                Frame();
                return null;
            case "set":
                // Searches every type in the scripts' assembly by simple name and accepts static
                // fields only, as in "set GameManager.PlayerHealth 0".
                var type = typeof(GameManager).Assembly.GetTypes().FirstOrDefault(t => target.Length == 2 && t.Name == target[0]);
                var field = type?.GetField(target[1]);
                if (field == null || !field.IsStatic || words.Length != 3)
                    return "no such setting";
                try
                {
                    field.SetValue(null, Convert.ChangeType(words[2], field.FieldType, CultureInfo.InvariantCulture));
                }
                catch (FormatException)
                {
                    return "not a value for " + field.FieldType.Name;
                }
                Frame();
                return null;
        }
        return "unknown command";
    }

    static GameObject Find(string name)
    {
        return SceneManager.objects.Find(o => o.name == name);
    }

    /// <summary>
    /// Runs a frame of 1/30 s and prints the objects, texts, fills and settings that changed.
    /// </summary>
    static void Frame()
    {
        // Step handles a pending load first, so the snapshot below already shows the new scene.
        SceneManager.Step(1 / 30f);
        var now = new Dictionary<string, string>
        {
            ["Time.timeScale"] = Time.timeScale.ToString(CultureInfo.InvariantCulture),
            ["AudioListener.volume"] = AudioListener.volume.ToString(CultureInfo.InvariantCulture)
        };
        foreach (var obj in SceneManager.objects)
        {
            // Objects that share a name share one key, and the later one wins. activeSelf ignores
            // parents, so a child of a hidden object still reads "shown".
            now[obj.name] = obj.activeSelf ? "shown" : "hidden";
            if (obj.GetComponent<Text>() != null)
                now[obj.name + ".text"] = "\"" + obj.GetComponent<Text>().text + "\"";
            if (obj.GetComponent<Image>() != null)
                now[obj.name + ".fillAmount"] = obj.GetComponent<Image>().fillAmount.ToString(CultureInfo.InvariantCulture);
        }
        foreach (var pair in now)
        {
            // A changed value always prints. A new key prints unless it is hidden or an empty
            // text, so a freshly loaded scene lists only what is shown, filled or set.
            if (shown.TryGetValue(pair.Key, out var before) ? before != pair.Value : pair.Value != "hidden" && pair.Value != "\"\"")
                Console.WriteLine("  " + pair.Key + ": " + pair.Value);
        }
        // After a scene change every old name would count as gone, so gone is printed only while
        // the index is unchanged. Reloading the same index, as a restart does, is still compared.
        if (Application.loadedLevel == level)
        {
            foreach (var key in shown.Keys.Except(now.Keys))
                Console.WriteLine("  " + key + ": gone");
        }
        shown = now;
        level = Application.loadedLevel;
    }
}
