// Stand-in for the ad networks' AdsManager: no ad is shown. Each request or report prints a line
// and adds one to its own count.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;
    public int interstitials, completed, failed, paused;

    void Awake()
    {
        Instance = this;
    }

    public void ShowInterstitial()
    {
        print("Ad: interstitial asked for");
        interstitials++;
    }

    public void CompleteAd_Unity_Admob_Applovin_StartAppIntertitial()
    {
        print("Ad: completed");
        completed++;
    }

    public void FailAd_Heyzapp_Admob_Unity_Applovin_Startapp()
    {
        print("Ad: failed");
        failed++;
    }

    public void PauseAd_Unity_Heyzapp_admob_applovin_Startapp()
    {
        print("Ad: paused");
        paused++;
    }
}
