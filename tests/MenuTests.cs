/*
 * Checks the main menu scene through its public handlers. Each test seeds PlayerPrefs or static
 * flags, calls Load(0), then drives MainMenuManager or mainMenuLevelsManager directly or through
 * Key. It then asserts on which objects are active, saved preferences, AudioListener.volume and
 * AdsManager's static fields. Seeding comes before Load(0) because the first asserts expect the
 * scene to read those values as it starts.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void StartShowsBannerSavedSoundAndAdAfterALevel()
    {
        // A saved sound value of 0 is expected to start the scene muted, with volume 0 and the off
        // icon shown.
        PlayerPrefs.SetInt("sound", 0);
        // With this flag set beforehand, scene start is expected to request the interstitial named
        // in the last assert.
        MainMenuManager.showAdDelayBool = true;

        Load(0);

        Assert.True(AdsManager.bannerShown);
        Assert.True(Obj("soundOff").activeSelf);
        Assert.False(Obj("soundOn").activeSelf);
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("ShowAdmobInterstitial", AdsManager.lastInterstitial);
    }

    [Fact]
    public void PanelsOpenCloseAndQuit()
    {
        Load(0);
        var main = Find<MainMenuManager>();

        main.Play();
        Assert.True(Obj("LevelsPanel").activeSelf);
        Assert.False(Obj("MainMenuBtn").activeSelf);
        main.LevelsBack();
        Assert.False(Obj("LevelsPanel").activeSelf);
        Assert.True(Obj("MainMenuBtn").activeSelf);

        main.Exit();
        Assert.True(Obj("QuitPanel").activeSelf);
        main.No();
        Assert.False(Obj("QuitPanel").activeSelf);
        main.Yes();
        Assert.True(Application.isQuitting);
    }

    [Fact]
    public void EscapeClosesLevelsThenQuitPromptElseOpensIt()
    {
        Load(0);
        Find<MainMenuManager>().Play();

        // The first Escape, with the levels panel open, only closes that panel; the quit prompt
        // opens on the second press, and a third press closes it and leaves the main buttons
        // visible.
        Key(KeyCode.Escape);
        Assert.False(Obj("LevelsPanel").activeSelf);
        Assert.False(Obj("QuitPanel").activeSelf);
        Key(KeyCode.Escape);
        Assert.True(Obj("QuitPanel").activeSelf);
        Key(KeyCode.Escape);
        Assert.False(Obj("QuitPanel").activeSelf);
        Assert.True(Obj("MainMenuBtn").activeSelf);
    }

    [Fact]
    public void SoundToggleSavesMutesAndSwapsIcons()
    {
        Load(0);
        var main = Find<MainMenuManager>();

        // soundOnM mutes, saves 0 and shows the off icon, while soundOffM restores volume 1, saves
        // 1 and shows the on icon.
        main.soundOnM();
        // The default of 1 makes a missing key fail here rather than pass as 0.
        Assert.Equal(0, PlayerPrefs.GetInt("sound", 1));
        Assert.Equal(0, AudioListener.volume);
        Assert.True(Obj("soundOff").activeSelf);
        Assert.False(Obj("soundOn").activeSelf);

        main.soundOffM();
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal(1, AudioListener.volume);
        Assert.False(Obj("soundOff").activeSelf);
        Assert.True(Obj("soundOn").activeSelf);
    }

    [Fact]
    public void StoreLinksOpenTheirAddresses()
    {
        Load(0);

        Find<MainMenuManager>().MoreBtnFun();
        Find<MainMenuManager>().RateBtnFun();

        // Both calls write to the shared log, and each assert looks for one OpenURL line per store
        // page.
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Example+Developer", log.ToString());
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.app", log.ToString());
    }

    [Fact]
    public void LevelCompUnlocksUpToItAndAButtonSavesTheLevel()
    {
        // With LevelComp at 4, levels 2 to 4 show their buttons and level 5 shows its lock; for
        // example, n = 5 expects the button hidden and the lock shown.
        PlayerPrefs.SetInt("LevelComp", 4);
        Load(0);

        for (int n = 2; n <= 5; n++)
        {
            Assert.Equal(n <= 4, Obj("level" + n).activeSelf);
            Assert.Equal(n > 4, Obj("level" + n + "Lock").activeSelf);
        }
        // A level button saves its own number to Level and requests a different interstitial name
        // than scene start does.
        Find<mainMenuLevelsManager>().L3Btn();
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));
        Assert.Equal("ShowUnityAdmobInterstitial", AdsManager.lastInterstitial);
    }
}
