/*
 * Controls a gameplay scene. On Start it activates the level object and player start point for the
 * saved "Level", which defaults to 1 and is used as a 1-based index; it also pauses on Escape. Its
 * completion and failure methods freeze time, mute audio when sound is on and show a dialogue.
 * LevelCompleteM guards itself with LevelComplete and advances LevelComp only when the highest
 * unlocked level was beaten. Next advances Level and loads build index 2, while MainMenuFunc loads
 * build index 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlayManager : MonoBehaviour {
    public int LevelToLoad;

    AudioSource aud;

    public GameObject PauseDialogue, GameOverDialogue, MissionCompDialogue, MLCSDialogue, Controls;
    public float timeLevel;
    public GameObject[] Levels;
    public GameObject[] PlayerPos;
    public float[] timers;
    float timerPercent;
    bool LevelComplete = false;
    bool gameOver,  pauseB;

    void Start() {
        // Setting this static makes the main menu show an interstitial on its next Start.
        MainMenuManager.showAdDelayBool = true;
        Time.timeScale = 1;
        aud = GetComponent<AudioSource>();
        if (PlayerPrefs.GetInt("sound", 1) == 1){
            AudioListener.volume = 1f;
        }
        gameOver = false;
        pauseB = false;
        Levels[PlayerPrefs.GetInt("Level", 1) - 1].SetActive(true);
        // Level 2 activates Levels[1] and PlayerPos[1], so both arrays need an entry for every
        // playable level.
        PlayerPos[PlayerPrefs.GetInt("Level", 1) - 1].SetActive(true);
    }

        void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!gameOver && !LevelComplete)
            {
                PauseFunc();
            }
        }
    }

    void LevelCompleteM()
    {
        // Because of this guard a second call does nothing, so the dialogue cannot be shown twice
        // and LevelComp cannot be raised twice.
        if (!LevelComplete)
        {
            LevelComplete = true;
            Controls.SetActive(false);
            if (PlayerPrefs.GetInt("sound", 1) == 1)
            {
                AudioListener.volume = 0f;
            }
            Time.timeScale = 0f;
            if (PlayerPrefs.GetInt("Level", 1) > 9)
            {
                MLCSDialogue.SetActive(true);
            }
            else {
                MissionCompDialogue.SetActive(true);
            }
            if (PlayerPrefs.GetInt("Level", 1) == PlayerPrefs.GetInt("LevelComp", 1))
            {
                PlayerPrefs.SetInt("LevelComp", PlayerPrefs.GetInt("LevelComp", 1) + 1);
                PlayerPrefs.Save();
            }
        }
    }

    void LevelFailM() {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioListener.volume = 0f;
        }
        GameOverDialogue.SetActive(true);
        Time.timeScale = 0f;
        // Marking gameOver stops Escape from opening the pause dialogue over the failure dialogue.
        gameOver = true;
    }

    public void Next() {
        PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level", 1) + 1);
        PlayerPrefs.Save();
        Application.LoadLevel(2);
        
    }
        public void PauseFunc(){
        if (!pauseB)
        {
            PauseDialogue.SetActive(true);
            Time.timeScale = 0f;
            pauseB = true;
            if (PlayerPrefs.GetInt("sound", 1) == 1)
            {
                AudioListener.volume = 0f;
            }
        }
        else {
            ResumeFunc();
        }
    }

    void GameOverFunc() {
        GameOverDialogue.SetActive(true);
        Time.timeScale = 0f;
        gameOver = true;
    }

        public void RestartFunc(){
        Application.LoadLevel(Application.loadedLevel);
    }
        public void MainMenuFunc(){
        Application.LoadLevel(1);
    }
        public void ResumeFunc(){
        Time.timeScale = 1f;
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioListener.volume = 1f;
        }
        PauseDialogue.SetActive(false);
        pauseB = false;
    }
}
