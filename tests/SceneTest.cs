using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The engine's state is static, so each test starts from an empty scene and empty PlayerPrefs,
/// with the log captured.
/// </summary>
public abstract class SceneTest
{
    protected readonly StringWriter log = new StringWriter();

    protected SceneTest()
    {
        SceneManager.objects.Clear();
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        AudioListener.volume = 1;
        Application.isQuitting = false;
        MainMenuManager.showAdDelayBool = false;
        Console.SetOut(log);
    }

    protected static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 30); i++)
            SceneManager.Step(1 / 30f);
    }
}
