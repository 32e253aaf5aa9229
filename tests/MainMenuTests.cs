using UnityEngine;
using Xunit;

public class MainMenuTests : SceneTest
{
    [Fact]
    public void StartShowsSavedSoundOff()
    {
        PlayerPrefs.SetInt("sound", 0);
        var menu = new GameObject("MainMenu");
        menu.AddComponent<AudioSource>();
        var main = menu.AddComponent<MainMenuManager>();
        main.soundOn = new GameObject("soundOn");
        main.soundOff = new GameObject("soundOff");
        main.soundOff.SetActive(false);

        Wait(1 / 30f);

        Assert.True(main.soundOff.activeSelf);
        Assert.False(main.soundOn.activeSelf);
        Assert.Equal(0, AudioListener.volume);
    }
}
