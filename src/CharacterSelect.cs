/*
 * Lets the player browse character models, buy locked ones with XP and pick one to play. Unlock
 * state lives in PlayerPrefs keys "character" plus the index, XP in "PlayerXP" and the choice in
 * "selectedCharacter". The gameplay scene reads that choice after selectCurrentCharacter loads
 * build index 1. nextCharacter and previousCharacter move selectionNo, show only that model and
 * call isCharacterUnlocked to swap the buy and select buttons. Camera depth decides whether the
 * selection camera draws over the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class CharacterSelect : MonoBehaviour {
    
    int selectionNo;
    int loadCharacterNo;
    int isUnlocked;

    int playerXP;
    int unlockedCharacters;

    [Space(2)]
    public List<GameObject> characters;

    /// <summary>
    /// Prices are offset by one because character 0 is free, so character n costs characterPrices[n
    /// - 1]; for example, index 2 costs 7000.
    /// </summary>
    private int[] characterPrices = {5000, 7000, 10000, 13000, 15000, 17000, 18000, 20000 };

    [Space(3)]
    public Camera characterSelectCamera;
    public GameObject mainCanvas;
    public GameObject characterCanvas;
    public GameObject levelPanel, BG, Loading;
    [Space(2)]
    public GameObject buyButton;
    public GameObject selectButton;
    public Text priceText;
    public Text playerXPText;
    public Text msgText;

    private void Awake()
    {
        loadCharacterNo = PlayerPrefs.GetInt("selectedCharacter");
    }

    void Start () {
        // Character 0 is marked unlocked on every start, so isCharacterUnlocked shows the buy
        // button only for index 1 and up.
        PlayerPrefs.SetInt("character0", 1);
        playerXP = PlayerPrefs.GetInt("PlayerXP");
        playerXPText.text = "Available XP: " + playerXP;

        buyButton.SetActive(false);
        selectButton.SetActive(true);
        priceText.gameObject.SetActive(false);

        characters[0].SetActive(true);
        selectionNo = 0;
    }

    public void trainsSelection()
    {
        AdsManager.ShowBanner();

        BG.SetActive(false);
        mainCanvas.SetActive(false);
        levelPanel.SetActive(false);
        // A depth above the other cameras makes the selection camera render last, on top of the
        // menu; the -2 used in the other handlers sends it behind.
        characterSelectCamera.depth = 1;
    }

    public void activateLevelPanel()
    {
        AdsManager.HideBanner();

        levelPanel.SetActive(true);
        characterSelectCamera.depth = -2;
    }
    public void BackToMainmenu()
    {
        AdsManager.ShowBanner();

        BG.SetActive(true);
        levelPanel.SetActive(true);
        characterSelectCamera.depth = -2;
    }

    public void nextCharacter()
    {
        // At either end of the list the index stays put, but the loop below still hides every
        // other model.
        if (selectionNo < characters.Count - 1)
        {
            selectionNo++;
            characters[selectionNo].SetActive(true);
            isCharacterUnlocked();
        }

        for (int i = 0; i < characters.Count; i++)
        {
            if (i != selectionNo)
            {
                characters[i].SetActive(false);
            }
        }
    }

    public void previousCharacter()
    {
        if (selectionNo > 0)
        {
            selectionNo--;
            characters[selectionNo].SetActive(true);
            isCharacterUnlocked();
        }

        for (int i = 0; i < characters.Count; i++)
        {
            if (i != selectionNo)
            {
                characters[i].SetActive(false);
            }
        }
    }

    void isCharacterUnlocked()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so characters that were never bought
        // read as locked.
        unlockedCharacters = PlayerPrefs.GetInt("character" + selectionNo);

        if (unlockedCharacters == 1)
        {
            buyButton.SetActive(false);
            priceText.gameObject.SetActive(false);
            selectButton.SetActive(true);
        }
        else
        {
            priceText.gameObject.SetActive(true);
            if (selectionNo > 0)
            {
                priceText.text = "Required XP: " + characterPrices[selectionNo - 1].ToString();
            }
            buyButton.SetActive(true);
            selectButton.SetActive(false);
        }
    }

    public void buyThisTrain()
    {
        // Checks and deducts the same price entry, then persists both the new XP and the unlock
        // flag. On failure a message shows and RemoveMsg clears it after one second.
        if (playerXP >= characterPrices[selectionNo - 1])
        {
            playerXP -= characterPrices[selectionNo - 1];
            playerXPText.text = "Available XP: " + playerXP;
            PlayerPrefs.SetInt("PlayerXP", playerXP);
            buyButton.SetActive(false);
            priceText.gameObject.SetActive(false);
            selectButton.SetActive(true);
            PlayerPrefs.SetInt("character" + selectionNo, 1);
        }
        else
        {
            msgText.text = "not enough XP";
            Invoke("RemoveMsg", 1f);
        }
    }

    public void selectCurrentCharacter()
    {
        PlayerPrefs.SetInt("selectedCharacter", selectionNo);
        loadCharacterNo = PlayerPrefs.GetInt("selectedCharacter");

        characterCanvas.SetActive(false);
        Loading.SetActive(true);
        Application.LoadLevelAsync(1);
    }

    void RemoveMsg() {
        msgText.text = string.Empty;
    }
}
