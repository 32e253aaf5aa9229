using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Thin wrappers so Inspector UI buttons can call the static AdsManager methods.
/// </summary>
public class Demo : MonoBehaviour {
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void ShowBanner() {
        AdsManager.ShowBanner();
    }

    public void HideBanner() {
        AdsManager.HideBanner();
    }

    public void ShowInterstitial() {
        AdsManager.ShowInterstitial();
    }

    public void ShowTestSuit() {
        AdsManager.ShowMediationTestSuit();
    }
}
