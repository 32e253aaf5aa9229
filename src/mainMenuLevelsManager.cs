/*
 * Shows the level-select buttons and records the chosen level. Start reads "LevelComp", the
 * highest level the player may play (default 1), and swaps each lock for its button when that
 * level is open. Each level button stores its number in "Level", saves it and shows an
 * interstitial.
 */
using UnityEngine;

public class mainMenuLevelsManager : MonoBehaviour {

    public GameObject LoadingPanel;
    public GameObject level2, level2Lock, level3, level3Lock, level4, level4Lock, level5, level5Lock, level6, level6Lock, level7, level7Lock, level8, level8Lock, level9, level9Lock, level10, level10Lock;
    public AudioClip tick;

    private void Start()
    {
        // Level n opens when LevelComp exceeds n - 1, so LevelComp 4 unlocks levels 2, 3 and 4
        // while levels 5 to 10 stay locked; level 1 has no lock.
        if (PlayerPrefs.GetInt("LevelComp", 1) > 1)
        {
            level2Lock.SetActive(false);
            level2.SetActive(true);
        }
        if (PlayerPrefs.GetInt("LevelComp", 1) > 2)
        {
            level3Lock.SetActive(false);
            level3.SetActive(true);
        }
        if (PlayerPrefs.GetInt("LevelComp", 1) > 3)
        {
            level4Lock.SetActive(false);
            level4.SetActive(true);
        }
        if (PlayerPrefs.GetInt("LevelComp", 1) > 4)
        {
            level5Lock.SetActive(false);
            level5.SetActive(true);
        }
        if (PlayerPrefs.GetInt("LevelComp", 1) > 5)
        {
            level6Lock.SetActive(false);
            level6.SetActive(true);
        }
        if (PlayerPrefs.GetInt("LevelComp", 1) > 6)
        {
            level7Lock.SetActive(false);
            level7.SetActive(true);
        }
        if (PlayerPrefs.GetInt("LevelComp", 1) > 7)
        {
            level8Lock.SetActive(false);
            level8.SetActive(true);
        }
        if (PlayerPrefs.GetInt("LevelComp", 1) > 8)
        {
            level9Lock.SetActive(false);
            level9.SetActive(true);
        }
        // LevelComp reaches 10 once level 9 is beaten, and beating level 10 raises it further, so
        // any value above 9 opens every level.
        if (PlayerPrefs.GetInt("LevelComp", 1) > 9)
        {
            level10Lock.SetActive(false);
            level10.SetActive(true);
        }
    }

    public void L1Btn()
    {
        GetComponent<AudioSource>().PlayOneShot(tick);
        // The stored value is the 1-based level that GameManager, GamePlayManager and
        // LoadCharacter read in the gameplay scene to choose the level object, timer and character
        // list.
        PlayerPrefs.SetInt("Level", 1);
        PlayerPrefs.Save();

        // No scene is loaded here; these button methods only record the level and show the ad.
        AdsManager.ShowUnityAdmobInterstitial();
    }
    public void L2Btn()
    {
        GetComponent<AudioSource>().PlayOneShot(tick);
        // The button methods differ only in the level number they store.
        PlayerPrefs.SetInt("Level", 2);
        PlayerPrefs.Save();

        AdsManager.ShowUnityAdmobInterstitial();
    }
    public void L3Btn()
    {
        GetComponent<AudioSource>().PlayOneShot(tick);
        PlayerPrefs.SetInt("Level", 3);
        PlayerPrefs.Save();

        AdsManager.ShowUnityAdmobInterstitial();
    }
    public void L4Btn()
    {
        GetComponent<AudioSource>().PlayOneShot(tick);
        PlayerPrefs.SetInt("Level", 4);
        PlayerPrefs.Save();

        AdsManager.ShowUnityAdmobInterstitial();
    }
    public void L5Btn()
    {
        GetComponent<AudioSource>().PlayOneShot(tick);
        PlayerPrefs.SetInt("Level", 5);
        PlayerPrefs.Save();

        AdsManager.ShowUnityAdmobInterstitial();
    }
    public void L6Btn()
    {
        GetComponent<AudioSource>().PlayOneShot(tick);
        PlayerPrefs.SetInt("Level", 6);
        PlayerPrefs.Save();

        AdsManager.ShowUnityAdmobInterstitial();
    }
    public void L7Btn()
    {
        GetComponent<AudioSource>().PlayOneShot(tick);
        PlayerPrefs.SetInt("Level", 7);
        PlayerPrefs.Save();

        AdsManager.ShowUnityAdmobInterstitial();
    }
    public void L8Btn()
    {
        GetComponent<AudioSource>().PlayOneShot(tick);
        PlayerPrefs.SetInt("Level", 8);
        PlayerPrefs.Save();

        AdsManager.ShowUnityAdmobInterstitial();
    }
    public void L9Btn()
    {
        GetComponent<AudioSource>().PlayOneShot(tick);
        PlayerPrefs.SetInt("Level", 9);
        PlayerPrefs.Save();

        AdsManager.ShowUnityAdmobInterstitial();
    }
    public void L10Btn()
    {
        GetComponent<AudioSource>().PlayOneShot(tick);
        // In GameManager, level 10 shows the swim hint and uses the ten-coin goal.
        PlayerPrefs.SetInt("Level", 10);
        PlayerPrefs.Save();

        AdsManager.ShowUnityAdmobInterstitial();
    }
}
