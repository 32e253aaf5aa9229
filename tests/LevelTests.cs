/*
 * Tests the level scene through GameManager and LoadCharacter. Each test saves a level number,
 * loads scene 1 and runs frames. The asserts cover the saved level, the HUD texts and health fill,
 * each level's win and loss, the touch and key controls, and pause, restart, next and main menu.
 * Several cases in one test reload the scene in between, so each case starts from a fresh scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests : SceneTest
{
    /// <summary>
    /// The level is saved before the load, so the new scene starts that level; the scene's
    /// GameManager is returned.
    /// </summary>
    static GameManager StartLevel(int level)
    {
        PlayerPrefs.SetInt("Level", level);
        Load(1);
        return Find<GameManager>();
    }

    [Fact]
    public void LoadCharacterShowsTheChosenOneOfTheSavedLevel()
    {
        // Character 4 at level 3 should show Level3Character4 and no other level character.
        PlayerPrefs.SetInt("selectedCharacter", 4);
        StartLevel(3);
        Assert.Single(SceneManager.objects, o => o.name.StartsWith("Level") && o.activeSelf && o.name.Contains("Character"));
        Assert.True(Obj("Level3Character4").activeSelf);

        // With no saved settings, no character is shown and the failure is logged.
        PlayerPrefs.DeleteAll();
        Load(1);
        Assert.DoesNotContain(SceneManager.objects, o => o.name.StartsWith("Level") && o.activeSelf && o.name.Contains("Character"));
        Assert.Contains("Character Load Failed...", log.ToString());
    }

    [Fact]
    public void GameManagerStartsTheSavedLevel()
    {
        StartLevel(10);

        Assert.True(Obj("Level10").activeSelf);
        // Level 10's timer is 120 + 30 * 9 = 390 s. One 1/30 s frame leaves 389.97 s, which shows
        // as 6 min 29 s.
        Assert.Equal("06:29", Obj("TimerTxt").GetComponent<UnityEngine.UI.Text>().text);
        Assert.False(Obj("fpsPlayer").activeSelf);
        Assert.True(Obj("SwimInfo").activeSelf);
        // The swim hint should hide between 3.9 s and 4.1 s.
        Wait(3.9f);
        Assert.True(Obj("SwimInfo").activeSelf);
        Wait(0.2f);
        Assert.False(Obj("SwimInfo").activeSelf);

        // Level 1 shows fpsPlayer and no swim hint, the reverse of level 10.
        StartLevel(1);
        Assert.True(Obj("fpsPlayer").activeSelf);
        Assert.False(Obj("SwimInfo").activeSelf);
    }

    [Fact]
    public void HudShowsTimeTargetsHealthAndBlood()
    {
        var game = StartLevel(2);
        // After one frame the timer holds 125.7 s, shown as 2 min 5 s. Health 75 should fill three
        // quarters of the bar.
        game.timeLevel = 125.7f + 1 / 30f;
        GameManager.targetHitted = 3;
        GameManager.PlayerHealth = 75;
        GameManager.bloodSplatter = true;
        Wait(1 / 30f);

        Assert.Equal("02:05", game.TimerTxt.text);
        Assert.Equal("3 / 10", game.target.text);
        Assert.Equal(0.75f, game.healthFg.fillAmount);
        Assert.True(game.BloodSplatterImg.activeSelf);
        GameManager.bloodSplatter = false;
        Wait(1 / 30f);
        Assert.False(game.BloodSplatterImg.activeSelf);
    }

    [Fact]
    public void EachLevelKindIsWonByItsOwnGoal()
    {
        // XP starts at 1000 so the asserts can see whether a win changed it.
        PlayerPrefs.SetInt("PlayerXP", 1000);
        var game = StartLevel(1);
        GameManager.targetHitted = 10;
        // The mission-complete dialogue appears between 0.4 s and 0.6 s after the tenth target,
        // and it pauses time.
        Wait(0.4f);
        Assert.False(game.MissionCompDialogue.activeSelf);
        Wait(0.2f);
        Assert.True(game.MissionCompDialogue.activeSelf);
        Assert.Equal(0, Time.timeScale);
        // Winning level 1 saves LevelComp as 2.
        Assert.Equal(2, PlayerPrefs.GetInt("LevelComp"));

        game = StartLevel(10);
        // At level 10, ten coins bring up MLCSDialogue instead, and LevelComp stays 2.
        GameManager.coins = 10;
        Wait(0.6f);
        Assert.True(game.MLCSDialogue.activeSelf);
        Assert.False(game.MissionCompDialogue.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("LevelComp"));

        game = StartLevel(2);
        // Destination's own collider should count for nothing, so there is no win and XP stays
        // 1000.
        Obj("Destination").SendMessage("OnTriggerEnter", Obj("Destination").GetComponent<Collider>());
        Wait(0.6f);
        Assert.False(game.MissionCompDialogue.activeSelf);
        Assert.Equal(1000, PlayerPrefs.GetInt("PlayerXP"));
        // Two Player triggers should still give a single win: LevelComp 3 and XP raised to 5000.
        Obj("Destination").SendMessage("OnTriggerEnter", Obj("Player").GetComponent<Collider>());
        Obj("Destination").SendMessage("OnTriggerEnter", Obj("Player").GetComponent<Collider>());
        Wait(0.6f);
        Assert.True(game.MissionCompDialogue.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("LevelComp"));
        Assert.Equal(5000, PlayerPrefs.GetInt("PlayerXP"));
    }

    [Fact]
    public void TimeAmmoAndHealthEachLoseWithTheirText()
    {
        var game = StartLevel(2);
        // 0.01 s runs out in the first frame.
        game.timeLevel = 0.01f;
        Wait(0.6f);
        Assert.Equal("TIME OVER", game.gameOverTxt.text);
        Assert.True(game.GameOverDialogue.activeSelf);
        Assert.Equal(0, Time.timeScale);

        game = StartLevel(1);
        // Setting golianKhatm is expected to end level 1 with "OUT OF AMMO".
        GameManager.golianKhatm = true;
        Wait(0.6f);
        Assert.Equal("OUT OF AMMO", game.gameOverTxt.text);
        Assert.True(game.GameOverDialogue.activeSelf);

        game = StartLevel(2);
        GameManager.PlayerHealth = 0;
        // Zero health sets the text at once, but the dialogue should wait between 1.4 s and 1.6 s.
        Wait(1.4f);
        Assert.Equal("INJURED", game.gameOverTxt.text);
        Assert.False(game.GameOverDialogue.activeSelf);
        Wait(0.2f);
        Assert.True(game.GameOverDialogue.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void TouchButtonsAndKeysSetTheControls()
    {
        var game = StartLevel(2);

        game.rollBtnFunction();
        Assert.True(GameManager.roll);
        GameManager.jump = false;
        // Key presses J and then releases it, and jump should be set.
        Key(KeyCode.J);
        Assert.True(GameManager.jump);
        // action follows A: it is set while A is down and cleared on the frame after release.
        Input.Press(KeyCode.A);
        Wait(1 / 30f);
        Assert.True(GameManager.action);
        Input.Release(KeyCode.A);
        Wait(1 / 30f);
        Assert.False(GameManager.action);
        // The current crouch state is read first, so the test holds whatever the starting state
        // is: each call should flip it.
        bool crouch = GameManager.crouch;
        game.crouchBtnFunction();
        Assert.Equal(!crouch, GameManager.crouch);
        game.crouchBtnFunction();
        Assert.Equal(crouch, GameManager.crouch);
    }

    [Fact]
    public void PauseRestartNextAndMainMenu()
    {
        var game = StartLevel(2);

        game.PauseFunc();
        Assert.True(game.PauseDialogue.activeSelf);
        Assert.Equal(0, Time.timeScale);
        game.PauseFunc();
        Assert.False(game.PauseDialogue.activeSelf);
        Assert.Equal(1, Time.timeScale);

        // After the restart the scene holds a new GameManager, and the static target count is back
        // at 0.
        GameManager.targetHitted = 3;
        game.RestartFunc();
        Wait(1 / 30f);
        Assert.NotSame(game, Find<GameManager>());
        Assert.Equal(0, GameManager.targetHitted);

        // Next from level 2 should save 3 and show Level3 in the reloaded scene.
        Find<GameManager>().Next();
        Wait(1 / 30f);
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));
        Assert.True(Obj("Level3").activeSelf);

        // GameManager's main menu should load scene 0.
        Find<GameManager>().MainMenuFunc();
        Wait(1 / 30f);
        Assert.Equal(0, Application.loadedLevel);
    }
}
