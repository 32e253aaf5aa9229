/*
 * Loads a StartApp ad on start; on releasing Escape the wrapper handles the back press first, and
 * the app quits only when it returns false.
 */
using StartApp;
using UnityEngine;
using UnityEngine.SceneManagement;


public class StartAppBackPlugin : MonoBehaviour {
    
    void Start () {

        StartAppWrapper.loadAd();
    }

    void Update () {
        if (Input.GetKeyUp(KeyCode.Escape)) {
            if (!StartAppWrapper.onBackPressed(gameObject.name)) {
                exit();
            }
        }
    }
                    
    void exit () {
        Application.Quit();
    }
}
