/*
 * Drives the main menu: the sound toggle stored in "sound" (where the default 1 means on), the
 * levels panel, the quit confirmation and the store links, with a tick sound on most buttons. The
 * levels and quit flags record which panel is open so that Escape can close it. A static flag set
 * by the gameplay managers makes Start show an interstitial when the menu is reached from a level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuManager : MonoBehaviour {
    
    public GameObject soundOff, soundOn;
    public AudioClip tick;
    public GameObject LevelsPanel, MainMenuBtn, QuitPanel, BG;

    bool levels, quit;
    int i = 0;

    public static bool showAdDelayBool = false;

    public void Exit()
    {
        AdsManager.ShowStartAppInterstitial();
        GetComponent<AudioSource>().PlayOneShot(tick);
        quit = true;

        QuitPanel.SetActive(true);
        MainMenuBtn.SetActive(false);
    }

    void ShowAdDelay() {
        AdsManager.ShowAdmobInterstitial();
    }

       void Start(){
        AdsManager.ShowBanner();
        i = 0;
        Time.timeScale = 1f;

        // The flag is false on first launch because of its default, and the gameplay managers set
        // it to true.
        if (showAdDelayBool) {
            ShowAdDelay();
        }

        quit = false;
        levels = false;
        if (PlayerPrefs.GetInt("sound", 1) == 0)
        {
            soundOff.SetActive(true);
            soundOn.SetActive(false);
            AudioListener.volume = 0f;
        }
        else {
            soundOff.SetActive(false);
            soundOn.SetActive(true);
            AudioListener.volume = 1f;
        }
        }

        void Update()
        {
            // Escape closes whichever panel is open, checking levels first and then quit; with
            // none open it opens the quit panel, so pressing Escape twice opens the panel and then
            // closes it.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                GetComponent<AudioSource>().PlayOneShot(tick);
                if (levels)
                {
                    LevelsBack();
                }
                else if (quit)
                {
                    quit = false;
                    No();
                }
                else
                {
                    Exit();
                }
            }
        }
    public void Play()
    {
        AdsManager.HideBanner();

        GetComponent<AudioSource>().PlayOneShot(tick);
        levels = true;
        LevelsPanel.SetActive(true);
        MainMenuBtn.SetActive(false);
    }
    public void LevelsBack()
    {
        AdsManager.ShowBanner();

        BG.SetActive(true);
        GetComponent<AudioSource>().PlayOneShot(tick);
        levels = false;
        LevelsPanel.SetActive(false);
        MainMenuBtn.SetActive(true);
    }

    public void MoreBtnFun()
    {
        GetComponent<AudioSource>().PlayOneShot(tick);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");
    }

    public void RateBtnFun()
    {
        GetComponent<AudioSource>().PlayOneShot(tick);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
    }

        public void No(){
        quit = false;
        MainMenuBtn.SetActive(true);
        QuitPanel.SetActive(false);
    }
    public void Yes(){
        GetComponent<AudioSource>().PlayOneShot(tick);
        Application.Quit();
    }

    /// <summary>
    /// Runs when the speaker-on icon is pressed, so it switches sound off; soundOffM is its mirror,
    /// and both save at once so the setting persists.
    /// </summary>
    public void soundOnM(){
        GetComponent<AudioSource>().PlayOneShot(tick);
        soundOff.SetActive(true);
        soundOn.SetActive(false);
        PlayerPrefs.SetInt("sound", 0);
        PlayerPrefs.Save();
        AudioListener.volume = 0f;
    }
    public void soundOffM(){
        GetComponent<AudioSource>().PlayOneShot(tick);
        soundOff.SetActive(false);
        soundOn.SetActive(true);
        PlayerPrefs.SetInt("sound", 1);
        PlayerPrefs.Save();
        AudioListener.volume = 1f;
    }
}
