/*
 * Tests single scripts one at a time on the scene engine. The first test builds a GamePlayManager
 * by hand. Others load scene 1 for the effect, audio and camera scripts, or add the back-button
 * and ad-demo scripts to new objects. Each test checks objects being shown or hidden,
 * Time.timeScale, saved settings, the loaded scene, or what the ad layer recorded.
 */
using Opsive.ThirdPersonController.Wrappers;
using StartApp;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class HelperTests : SceneTest
{
    [Fact]
    public void GamePlayManagerShowsTheLevelPausesAndMoves()
    {
        GameObject Hidden(string name)
        {
            var obj = new GameObject(name);
            obj.SetActive(false);
            return obj;
        }
        // Saved level 2 selects index 1 of both arrays, since level n sits at index n - 1.
        PlayerPrefs.SetInt("Level", 2);
        var play = new GameObject("GamePlayManager").AddComponent<GamePlayManager>();
        play.Levels = new[] { Hidden("Level1"), Hidden("Level2") };
        play.PlayerPos = new[] { Hidden("PlayerPos1"), Hidden("PlayerPos2") };
        play.PauseDialogue = Hidden("PauseDialogue");
        // One frame runs Awake and Start, after which the script is expected to have shown only
        // the saved level and its start position.
        Wait(1 / 30f);

        Assert.True(play.Levels[1].activeSelf && play.PlayerPos[1].activeSelf);
        Assert.False(play.Levels[0].activeSelf || play.PlayerPos[0].activeSelf);
        play.PauseFunc();
        Assert.True(play.PauseDialogue.activeSelf);
        Assert.Equal(0, Time.timeScale);
        play.PauseFunc();
        Assert.False(play.PauseDialogue.activeSelf);
        Assert.Equal(1, Time.timeScale);
        // Escape is expected to toggle the pause dialogue just as PauseFunc does.
        Key(KeyCode.Escape);
        Assert.True(play.PauseDialogue.activeSelf);
        Key(KeyCode.Escape);
        Assert.False(play.PauseDialogue.activeSelf);

        // Without an empty scene 2, the load that Next asks for would only be logged, and
        // loadedLevel would stay unchanged.
        SceneManager.Register(2, () => { });
        play.Next();
        Wait(1 / 30f);
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));
        Assert.Equal(2, Application.loadedLevel);
        // This script's main menu is expected to load scene 1, not 0.
        play.MainMenuFunc();
        Wait(1 / 30f);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void EffectEndsWhenItsChildrenAreOver()
    {
        // Effect lasts 2 s but its child Sparks lasts 3 s. At 2.6 s the child keeps the effect
        // alive, and by 3.6 s both are over and the object is gone.
        Load(1);
        Wait(2.6f);
        Assert.NotNull(Obj("Effect"));
        Wait(1);
        Assert.Null(Obj("Effect"));

        Load(1);
        // With OnlyDeactivate set, the effect is expected to be hidden rather than destroyed.
        Find<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
        Wait(3.6f);
        Assert.False(Obj("Effect").activeSelf);
    }

    [Fact]
    public void AudioEventMessagesPlayAndStop()
    {
        Load(1);

        Obj("Speaker").SendMessage("PlayAudio");
        Assert.True(Obj("Speaker").GetComponent<AudioSource>().isPlaying);
        Obj("Speaker").SendMessage("StopAudio");
        Assert.False(Obj("Speaker").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void CameraChangeSwitchesToCamera1()
    {
        Load(1);
        // camActive is a static flag read during the frame. While it is set, the main camera draws
        // no layers (cullingMask 0) and Camera1 is on. Clearing it restores -1 and turns Camera1
        // off.
        cameraChange.camActive = true;
        Wait(1 / 30f);
        Assert.Equal(0, Camera.main.cullingMask);
        Assert.True(Find<cameraChange>().Camera1.enabled);

        cameraChange.camActive = false;
        Wait(1 / 30f);
        Assert.Equal(-1, Camera.main.cullingMask);
        Assert.False(Find<cameraChange>().Camera1.enabled);
    }

    [Fact]
    public void BackPluginAsksForAnAdAndQuitsOnEscapeUp()
    {
        // The ad request is expected from the script's first frame.
        new GameObject("StartApp").AddComponent<StartAppBackPlugin>();
        Wait(1 / 30f);
        Assert.True(StartAppWrapper.adRequested);

        // A press lasts only one frame. The quit is expected on the frame where Escape goes up,
        // not the one where it goes down.
        Input.Press(KeyCode.Escape);
        Wait(1 / 30f);
        Assert.False(Application.isQuitting);
        Input.Release(KeyCode.Escape);
        Wait(1 / 30f);
        Assert.True(Application.isQuitting);
    }

    [Fact]
    public void DemoButtonsReachTheAdLayer()
    {
        var demo = new GameObject("Demo").AddComponent<Demo>();

        // The buttons are called directly with no frame. The ad layer records the banner and the
        // last interstitial, but the test suite call is only logged.
        demo.ShowBanner();
        Assert.True(AdsManager.bannerShown);
        demo.HideBanner();
        Assert.False(AdsManager.bannerShown);
        demo.ShowInterstitial();
        Assert.Equal("ShowInterstitial", AdsManager.lastInterstitial);
        demo.ShowTestSuit();
        Assert.Contains("ShowMediationTestSuit", log.ToString());
    }
}
