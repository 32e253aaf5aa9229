/*
 * When an object tagged Player first enters this trigger, marks the level cleared for GameManager
 * and adds XP to the saved total.
 */
using UnityEngine;

public class Destination : MonoBehaviour {

    int playerXP;

    void OnTriggerEnter(Collider col)
    {
        playerXP = PlayerPrefs.GetInt("PlayerXP");

        if (col.transform.CompareTag("Player") && !GameManager.levelCleared)
        {
            GameManager.levelCleared = true;

            // The player's first entry adds 4000 XP, so 1000 becomes 5000.
            playerXP += 4000;
            PlayerPrefs.SetInt("PlayerXP", playerXP);
        }
    }
}
