/*
 * Drives the CharacterSelect shop in scene 0 through browsing nine characters, buying with
 * PlayerXP, selecting, and panel switches that move the shop camera's depth. Shown() captures the
 * active state of character0 to character8 as one array, so each browse result is compared in a
 * single assert. Buying and selecting persist through PlayerPrefs, and the asserts read those keys
 * back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : SceneTest
{
    /// <summary>
    /// Index n is true when character n's object is active, and every expected array here has
    /// exactly one true entry.
    /// </summary>
    static bool[] Shown()
    {
        return Enumerable.Range(0, 9).Select(n => Obj("character" + n).activeSelf).ToArray();
    }

    [Fact]
    public void PanelsSetTheCameraDepth()
    {
        Load(0);
        var shop = Find<CharacterSelect>();

        shop.trainsSelection();
        Assert.False(Obj("BG").activeSelf || Obj("mainCanvas").activeSelf || Obj("LevelsPanel").activeSelf);
        // Depth 1 puts the shop camera in front; opening the levels panel drops it to -2, and
        // going back to the main menu from the shop also leaves it at -2 with the levels panel
        // open.
        Assert.Equal(1, shop.characterSelectCamera.depth);
        shop.activateLevelPanel();
        Assert.True(Obj("LevelsPanel").activeSelf);
        Assert.Equal(-2, shop.characterSelectCamera.depth);
        shop.trainsSelection();
        shop.BackToMainmenu();
        Assert.True(Obj("BG").activeSelf && Obj("LevelsPanel").activeSelf);
        Assert.Equal(-2, shop.characterSelectCamera.depth);
    }

    [Fact]
    public void BrowsingStopsAtTheEndsAndShowsTheLockedPrice()
    {
        Load(0);
        var shop = Find<CharacterSelect>();

        // Going back from character 0 stays there, and nine steps forward from character 2 stop on
        // character 8 instead of wrapping around.
        shop.previousCharacter();
        Assert.Equal(new[] { true, false, false, false, false, false, false, false, false }, Shown());
        shop.nextCharacter();
        shop.nextCharacter();
        // Character 2 is locked at 7000 XP, so the buy button is offered instead of select.
        Assert.Equal("Required XP: 7000", shop.priceText.text);
        Assert.True(shop.buyButton.activeSelf);
        Assert.False(shop.selectButton.activeSelf);
        for (int n = 0; n < 9; n++)
            shop.nextCharacter();
        Assert.Equal(new[] { false, false, false, false, false, false, false, false, true }, Shown());
    }

    [Fact]
    public void BuyingTakesThePriceOrSaysNotEnoughXP()
    {
        // 8000 XP covers character 1 at 5000, leaving 3000, which is too little for character 2 at
        // 7000.
        PlayerPrefs.SetInt("PlayerXP", 8000);
        Load(0);
        var shop = Find<CharacterSelect>();

        shop.nextCharacter();
        shop.buyThisTrain();
        Assert.Equal(3000, PlayerPrefs.GetInt("PlayerXP"));
        Assert.Equal("Available XP: 3000", shop.playerXPText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("character1"));
        Assert.True(shop.selectButton.activeSelf);

        shop.nextCharacter();
        shop.buyThisTrain();
        Assert.Equal("not enough XP", shop.msgText.text);
        Assert.Equal(0, PlayerPrefs.GetInt("character2"));
        // The message is expected to clear after about one second, so waiting 1.1 seconds passes
        // that point.
        Wait(1.1f);
        Assert.Equal("", shop.msgText.text);
    }

    [Fact]
    public void SelectSavesTheCharacterAndLoadsTheLevel()
    {
        PlayerPrefs.SetInt("Level", 2);
        Load(0);
        var shop = Find<CharacterSelect>();

        shop.nextCharacter();
        shop.selectCurrentCharacter();
        Assert.Equal(1, PlayerPrefs.GetInt("selectedCharacter"));
        Assert.True(Obj("Loading").activeSelf);
        // A wait of one frame at 30 fps is expected to be enough for scene 1 to load.
        Wait(1 / 30f);

        Assert.Equal(1, Application.loadedLevel);
        // The loaded level shows the object matching saved Level 2 and selected character 1.
        Assert.True(Obj("Level2Character1").activeSelf);
    }
}
