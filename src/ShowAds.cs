/*
 * Public no-argument methods that load scenes or pass calls to the shared AdsManager. The
 * AdsManager getter finds one in the scene if none has registered yet.
 */
using UnityEngine;

public class ShowAds : MonoBehaviour {
	

    public void Splash()
    {
        // Loads the first scene in the build order.
        Application.LoadLevel(0);
    }
    public void ShowInterstitial()
    {
        AdsManager.Instance.ShowInterstitial();
    }

    public void ShowStartApp()
    {
        AdsManager.Instance.ShowStartApp();

    }

    public void ShowUnityadd()
    {
        AdsManager.Instance.ShowUnityadd();

    }
    public void ShowHeyzapp()
    {
        AdsManager.Instance.ShowHeyzapp();

    }
    public void ShowBanner()
    {
        AdsManager.Instance.ShowBannnerAtTop();
    }
    public void HideBanner()
    {
        AdsManager.Instance.HideBannner();
    }

    public void Restart()
    {
        // Reloads the current scene by its index.
        Application.LoadLevel(Application.loadedLevel);
    }
}
