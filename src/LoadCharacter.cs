/*
 * Activates the character model chosen on the selection screen inside the level being played. Each
 * level has one list of models, filled in the inspector. Awake picks the list from the saved
 * "Level" and the entry from "selectedCharacter", so every list must hold the models in the same
 * order as the selection screen.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoadCharacter : MonoBehaviour {

    public List<GameObject> Level1Characters;
    [Space(2)]
    public List<GameObject> Level2Characters;

    [Space(2)]
    public List<GameObject> Level3Characters;
    [Space(2)]
    public List<GameObject> Level4Characters;
    [Space(2)]
    public List<GameObject> Level5Characters;
    [Space(2)]
    public List<GameObject> Level6Characters;
    [Space(2)]
    public List<GameObject> Level7Characters;
    [Space(2)]
    public List<GameObject> Level8Characters;
    [Space(2)]
    public List<GameObject> Level9Characters;
    [Space(2)]
    public List<GameObject> Level10Characters;

    private void Awake()
    {
        int selectedCharacter = PlayerPrefs.GetInt("selectedCharacter");
        // Unlike the gameplay managers, this read has no default of 1, so a missing key yields 0
        // and falls through to the failure log.
        int levelIndex = PlayerPrefs.GetInt("Level");

        // For example, level 3 with selectedCharacter 2 activates Level3Characters[2]; because
        // this runs in Awake, the model is active before any Start in the scene.
        if (levelIndex == 1)
        {
            Level1Characters[selectedCharacter].SetActive(true);
        }
        else if (levelIndex == 2)
        {
            Level2Characters[selectedCharacter].SetActive(true);
        }
        else if (levelIndex == 3)
        {
            Level3Characters[selectedCharacter].SetActive(true);
        }
        else if (levelIndex == 4)
        {
            Level4Characters[selectedCharacter].SetActive(true);
        }
        else if (levelIndex == 5)
        {
            Level5Characters[selectedCharacter].SetActive(true);
        }
        else if (levelIndex == 6)
        {
            Level6Characters[selectedCharacter].SetActive(true);
        }
        else if (levelIndex == 7)
        {
            Level7Characters[selectedCharacter].SetActive(true);
        }
        else if (levelIndex == 8)
        {
            Level8Characters[selectedCharacter].SetActive(true);
        }
        else if (levelIndex == 9)
        {
            Level9Characters[selectedCharacter].SetActive(true);
        }
        else if (levelIndex == 10)
        {
            Level10Characters[selectedCharacter].SetActive(true);
        }
        else {
            Debug.Log("Character Load Failed...");
        }
    }
}
