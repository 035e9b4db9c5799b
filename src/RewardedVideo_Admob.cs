/*
 * Requests and shows AdMob rewarded video ads through the shared RewardBasedVideoAd instance,
 * falling back to AdsManager when none is loaded. Start attaches the handlers and requests the
 * first ad only while the static flag is false, so later instances reuse the already-wired ad. A
 * granted reward calls mainmenu.menu.rwd and requests the next ad.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.UI;

public class RewardedVideo_Admob : MonoBehaviour {

	private RewardBasedVideoAd rewardBasedVideoAd;

    public Text infoText;
    /// <summary>
    /// Static, so it outlives scene reloads and handlers are attached to the shared ad object only
    /// once.
    /// </summary>
    public static bool rewardBasedEventHandlersSet = false;
	public string rewardedVideoID;

    // Use this for initialization
    void Start () 
	{
        this.rewardBasedVideoAd = RewardBasedVideoAd.Instance;
        if (!rewardBasedEventHandlersSet) {
        rewardBasedVideoAd.OnAdRewarded += HandleOnAdRewarded;
        rewardBasedVideoAd.OnAdClosed += HandleOnAdClosed;
        rewardBasedVideoAd.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        rewardBasedVideoAd.OnAdLeavingApplication += HandleOnAdLeavingApplication;
        rewardBasedVideoAd.OnAdLoaded += HandleOnAdLoaded;
        rewardBasedVideoAd.OnAdOpening += HandleOnAdOpening;
        rewardBasedVideoAd.OnAdStarted += handleOnAdStarted;

        rewardBasedEventHandlersSet = true;
        loadRewardVideoAd();


        }

    }

    public void Reward_Video_Load()
    {
		loadRewardVideoAd ();
    }

    public void Reward_Video_Show()
    {
        showRewardVideoAd();
    }

    public void Reward_Video_Show_Only_Admob()
    {
        // When no ad is ready, this only requests one, with no fallback network and no delayed
        // panel hiding.
        if (rewardBasedVideoAd.IsLoaded())
        {
            rewardBasedVideoAd.Show();
        }
        else
        {
            loadRewardVideoAd();
        }
    }

    private void loadRewardVideoAd()
    {
        rewardBasedVideoAd.LoadAd(new AdRequest.Builder().Build(),rewardedVideoID);
    }

    private void showRewardVideoAd()
    {
        

        if (rewardBasedVideoAd.IsLoaded())
        {
            rewardBasedVideoAd.Show();
            // Called by name after three seconds of scaled game time; erpanel hides
            // mainmenu.menu.network.
            Invoke("erpanel", 3f);
        }
        else
        {
            // No AdMob ad is ready, so AdsManager shows a rewarded ad from its other networks
            // while a new AdMob request starts.
            AdsManager.Instance.ShowRewardedUnityAppLovin();
            loadRewardVideoAd();
        }
    }

    public void HandleOnAdRewarded(object sender, EventArgs args)
    {
        // Grants the reward first, then requests a fresh ad so a later show call can find one
        // loaded.
        mainmenu.menu.rwd();
        loadRewardVideoAd();

    }


    public void HandleOnAdLoaded(object sender, EventArgs args)
    {
    }

    public void HandleOnAdOpening(object sender, EventArgs args)
    {
    }

    public void handleOnAdStarted(object sender, EventArgs args)
    {
    }

    public void HandleOnAdClosed(object sender, EventArgs args)
    {
    }

    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
    }

    public void HandleOnAdLeavingApplication(object sender, EventArgs args)
    {
    }

    public void ResetScene()
    {
        SceneManager.LoadScene(0);
    }
    public void erpanel()
    {
        mainmenu.menu.network.SetActive(false);
    }


}
