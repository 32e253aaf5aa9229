/*
 * Base for the scene tests: it resets the engine's static state, captures the log and drives
 * frames at 30 a second, so a test loads a scene, waits or presses keys and then inspects objects
 * by name or component type.
 */
using System;
using System.IO;
using System.Linq;
using Opsive.ThirdPersonController.Wrappers;
using StartApp;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The engine's state is static, so each test starts from an empty scene and empty PlayerPrefs,
/// with the log captured, and loads the example's scenes as the host does.
/// </summary>
public abstract class SceneTest
{
    protected readonly StringWriter log = new StringWriter();

    protected SceneTest()
    {
        SceneManager.objects.Clear();
        PlayerPrefs.DeleteAll();
        // A test that paused the game would leave this at 0, and then no game time would pass, so
        // no Invoke or coroutine would fire.
        Time.timeScale = 1;
        AudioListener.volume = 1;
        Application.isQuitting = false;
        MainMenuManager.showAdDelayBool = false;
        cameraChange.camActive = false;
        AdsManager.bannerShown = false;
        AdsManager.lastInterstitial = null;
        StartAppWrapper.adRequested = false;
        Console.SetOut(log);
        Scenes.Register();
    }

    protected static void Load(int scene)
    {
        SceneManager.LoadScene(scene);
        // The load runs at the start of this frame, so Awake and Start have run once it returns.
        SceneManager.Step(1 / 30f);
    }

    protected static void Wait(float seconds)
    {
        // Seconds are rounded to whole frames: 0.5 gives 15 steps and 1/30 gives one.
        for (int i = 0; i < Math.Round(seconds * 30); i++)
            SceneManager.Step(1 / 30f);
    }

    protected static void Key(KeyCode key)
    {
        // The press reads for one frame only, and the release for the frame after it.
        Input.Press(key);
        Wait(1 / 30f);
        Input.Release(key);
        Wait(1 / 30f);
    }

    protected static GameObject Obj(string name)
    {
        return SceneManager.objects.Find(o => o.name == name);
    }

    protected static T Find<T>()
    {
        // Throws if no object has a T.
        return SceneManager.objects.Select(o => o.GetComponent<T>()).First(c => c != null);
    }
}
