/*
 * Runs one gameplay scene. It reads the saved "Level" (default 1) to activate the matching level
 * object and timer. Each frame it then checks that level's win rule, player health and the
 * countdown, and shows the complete, failed or pause dialogue. Static fields carry input and
 * progress between scripts: Destination sets levelCleared and the button handlers set the input
 * flags. Because statics outlive a scene load, Awake resets them before play. Each end state
 * freezes time with Time.timeScale 0, and Next, RestartFunc and MainMenuFunc leave by loading a
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

    public GameObject BloodSplatterImg;
    public Image healthFg;
    public Text gameOverTxt;
    public GameObject fpsPlayer;

    public static float PlayerHealth = 100;
    public static float PlayerHealthHurdles = 100;
    public Text target, TimerTxt;
    public int LevelToLoad;

    AudioSource aud;
    public static bool timeOver;
    public static bool levelCleared;
    public GameObject PauseDialogue, GameOverDialogue, MissionCompDialogue, MLCSDialogue, Controls;
    public float timeLevel;
    public GameObject[] Levels;
    public GameObject[] PlayerPos;
    public float[] timers;
    float timerPercent;
    bool LevelComplete = false;
    bool gameOver, pauseB;

    //Buttons
    public static bool roll;
    public static bool jump;
    public static bool action;
    public static bool actionFalse;
    public static bool crouch;

    public GameObject SwimInfo;

    public void rollBtnFunction() {
        roll = true;
    }

    public void jumpBtnFunction() {
        jump = true;
    }

    public void actionBtnFunction() {
        action = true;
    }

    public void actionBtnFunctionUp() {
        action = false;
        actionFalse = false;
    }

    public void crouchBtnFunction() {
        // Each press flips crouch, so it behaves as a toggle rather than a hold.
        crouch = !crouch;
    }

    void swimInfoOver() {
        SwimInfo.SetActive(false);
    }

    public static bool golianKhatm;
    public static int coins = 0, targetHitted = 0;
    public static bool bloodSplatter = false;
    
    private void Awake()
    {
        AdsManager.HideBanner();
        coins = 0;
        if (PlayerPrefs.GetInt("Level", 1) != 1)
        {
            fpsPlayer.SetActive(false);
        }

        // Level is 1-based while timers and Levels are 0-based, so level 3 uses timers[2] and
        // Levels[2].
        timeLevel = timers[PlayerPrefs.GetInt("Level", 1) - 1];
        Levels[PlayerPrefs.GetInt("Level", 1) - 1].SetActive(true);
        // Level 10 shows the swim hint, and swimInfoOver hides it after 4 seconds.
        if (PlayerPrefs.GetInt("Level", 1) == 10) {
            SwimInfo.SetActive(true);
            Invoke("swimInfoOver", 4f);
        }

        timeOver = false;
        targetHitted = 0;
        golianKhatm = false;
        GameManager.levelCleared = false;
        GameManager.PlayerHealthHurdles = 100;
        GameManager.PlayerHealth = 100;
        MainMenuManager.showAdDelayBool = true;
        Time.timeScale = 1;
        AdsManager.HideBanner();

        aud = GetComponent<AudioSource>();
        // Volume is raised only when the sound setting is on, so a muted player stays muted; the
        // later mute and unmute calls in this class use the same check.
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioListener.volume = 1f;
        }
        gameOver = false;
        pauseB = false;
        bloodSplatter = false;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.J)) {
            jumpBtnFunction();
        }

        if (Input.GetKeyDown(KeyCode.A)) {
            actionBtnFunction();
        } else if(Input.GetKeyUp(KeyCode.A)) {
            actionBtnFunctionUp();
        }

        if (bloodSplatter) {
            if (!BloodSplatterImg.activeSelf)
                BloodSplatterImg.SetActive(true);
        } else {
            if (BloodSplatterImg.activeSelf)
                BloodSplatterImg.SetActive(false);
        }

        // Health is on a 0 to 100 scale, so a value of 50 fills the bar halfway.
        healthFg.fillAmount = GameManager.PlayerHealth / 100;

        // Win rules differ by level: level 1 needs ten target hits and fails when golianKhatm is
        // set, level 10 needs ten coins, and all other levels need levelCleared. The LevelComplete
        // and gameOver flags keep each outcome from being invoked again on later frames.
        if (PlayerPrefs.GetInt("Level", 1) == 1) {
            if (golianKhatm) {
                if (!gameOver) {
                    gameOverTxt.text = "OUT OF AMMO";
                    Invoke("LevelFailM", 0.5f);
                    gameOver = true;
                }
            }

            if (targetHitted == 10) {
                if (!LevelComplete) {
                    Invoke("LevelCompleteM", 0.5f);
                    LevelComplete = true;
                }
            }
        } else if (PlayerPrefs.GetInt("Level", 1) == 10) {
            if (coins == 10) {
                if (!LevelComplete) {
                    Invoke("LevelCompleteM", 0.5f);
                    LevelComplete = true;
                }
            }
        } else
        {
            if (levelCleared)
            {
                if (!LevelComplete)
                {
                    Invoke("LevelCompleteM", 0.5f);
                    LevelComplete = true;
                }
            }
        }

        if (!gameOver)
        {
            // Health at or below zero schedules the game over dialogue after 1.5 seconds, and
            // setting gameOver also blocks pausing.
            if (PlayerHealth <= 0)
            {
                gameOverTxt.text = "INJURED";
                gameOver = true;
                Invoke("GameOverFunc", 1.5f);
            }
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!gameOver && !LevelComplete)
            {
                PauseFunc();
            }
        }

        target.text = targetHitted + " / 10";

        if (!LevelComplete)
        {
            timeLevel -= Time.deltaTime;
            // Splits the remaining seconds for display: 125.7 gives minutes 2 and seconds
            // floor(5.7) = 5, shown as "02:05".
            var minutes = Mathf.FloorToInt(timeLevel / 60);
            var seconds = Mathf.FloorToInt(timeLevel - minutes * 60);
            if (timeLevel <= 0)
            {
                timeOver = true;
                // Setting LevelComplete here is what stops the countdown and blocks pausing after
                // a time out, even though the level counts as failed.
                LevelComplete = true;
                gameOverTxt.text = "TIME OVER";
                Invoke("LevelFailM", 0.5f);
            }
            else
            {
                TimerTxt.text = string.Format("{0:00}:{1:00}", minutes, seconds);
            }
        }
    }

    void LevelCompleteM()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioListener.volume = 0f;
        }
        Time.timeScale = 0f;
        if (PlayerPrefs.GetInt("Level", 1) > 9)
        {
            MLCSDialogue.SetActive(true);
        }
        else
        {
            MissionCompDialogue.SetActive(true);
        }
        // Only beating the highest unlocked level unlocks the next one: with LevelComp 3,
        // finishing level 3 stores 4, while replaying level 2 changes nothing.
        if (PlayerPrefs.GetInt("Level", 1) == PlayerPrefs.GetInt("LevelComp", 1))
        {
            PlayerPrefs.SetInt("LevelComp", PlayerPrefs.GetInt("LevelComp", 1) + 1);
            PlayerPrefs.Save();
        }

        AdsManager.ShowBanner();
        AdsManager.ShowUnityAdmobInterstitial();

    }

    void LevelFailM()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioListener.volume = 0f;
        }
        GameOverDialogue.SetActive(true);
        Time.timeScale = 0f;

        AdsManager.ShowBanner();
        AdsManager.ShowUnityAdmobInterstitial();
    }


    public void Next()
    {
        AdsManager.HideBanner();
        // Advances the saved level and reloads build index 1, whose Awake reads the new value.
        PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level", 1) + 1);
        PlayerPrefs.Save();
        Application.LoadLevel(1);

    }
    public void PauseFunc()
    {
        // The same call both pauses and resumes, so the Escape key and a pause button both act as
        // toggles.
        if (!pauseB)
        {
            PauseDialogue.SetActive(true);
            Time.timeScale = 0f;
            pauseB = true;
            if (PlayerPrefs.GetInt("sound", 1) == 1)
            {
                AudioListener.volume = 0f;
            }

            AdsManager.ShowStaticInterstitial();
            AdsManager.ShowBanner();
        }
        else
        {
            AdsManager.HideBanner();
            ResumeFunc();
        }
    }

    void GameOverFunc()
    {
        AdsManager.ShowBanner();
        GameOverDialogue.SetActive(true);
        Time.timeScale = 0f;
    }

    public void RestartFunc()
    {
        AdsManager.HideBanner();
        Application.LoadLevel(Application.loadedLevel);
    }

    public void MainMenuFunc()
    {
        Application.LoadLevel(0);
    }

    public void ResumeFunc()
    {
        AdsManager.HideBanner();
        Time.timeScale = 1f;
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioListener.volume = 1f;
        }
        PauseDialogue.SetActive(false);
        pauseB = false;
    }
}
