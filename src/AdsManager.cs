/*
 * Keeps one ads object through scene loads: Awake stores it in Instance, marks it
 * DontDestroyOnLoad, starts Unity Ads and loads the top-left banner that the show and hide calls
 * use. The complete, fail and pause calls all show the same Unity Ads video when it is ready, and
 * a finished rewarded video raises the menu's saved progress.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;

// Heyzap, AppLovin and StartApp are not in this build.
public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;

    public string bannerID, largeBannerID, unityGameID;

    BannerView banner, largeBanner;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
        // Uses the ids already set on the component, so they must be assigned before Awake runs.
        Advertisement.Initialize(unityGameID);
        banner = new BannerView(bannerID, AdSize.Banner, AdPosition.TopLeft);
        banner.LoadAd(new AdRequest.Builder().Build());
    }

    public void ShowBannerAtTopLeft()
    {
        banner.Show();
    }
    public void HideBanner()
    {
        banner.Hide();
    }

    public void nativeaddLarge()
    {
        // Destroying first leaves at most one large banner.
        Nativealargedestroy();
        largeBanner = new BannerView(largeBannerID, AdSize.MediumRectangle, AdPosition.Center);
        largeBanner.LoadAd(new AdRequest.Builder().Build());
        largeBanner.Show();
    }
    public void Nativealargedestroy()
    {
        if (largeBanner != null)
        {
            largeBanner.Destroy();
            largeBanner = null;
        }
    }

    public void CompleteAd_Unity_Admob_Applovin_StartAppIntertitial()
    {
        video();
    }
    public void FailAd_Heyzapp_Admob_Unity_Applovin_Startapp()
    {
        video();
    }
    public void PauseAd_Unity_Heyzapp_admob_applovin_Startapp()
    {
        video();
    }
    void video()
    {
        if (Advertisement.IsReady("video"))
        {
            Advertisement.Show("video");
        }
    }

    public void ShowRewardedUnityAppLovin()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = rewarded });
        }
    }
    void rewarded(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            // Needs a started menu, as mainmenu.menu is set in mainmenu.Start.
            mainmenu.menu.rwd();
        }
    }
}
