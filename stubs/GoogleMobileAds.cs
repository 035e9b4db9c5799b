// Stand-in for Google Mobile Ads, with no ad server: a request with an ad unit id loads, one without fails.
using System;

namespace GoogleMobileAds.Api;

public class AdRequest
{
    public class Builder
    {
        public AdRequest Build()
        {
            return new();
        }
    }
}

public class AdFailedToLoadEventArgs : EventArgs
{
}

public enum AdSize { Banner, MediumRectangle }

public enum AdPosition { TopLeft, Center }

public class RewardBasedVideoAd
{
    public static RewardBasedVideoAd Instance = new();
    public event EventHandler OnAdLoaded, OnAdOpening, OnAdStarted, OnAdRewarded, OnAdClosed, OnAdLeavingApplication;
    public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
    bool loaded;

    public void LoadAd(AdRequest request, string adUnitId)
    {
        // Settled at once by whether the id is empty, raising the event before returning; the real
        // SDK loads over the network and reports later.
        loaded = !string.IsNullOrEmpty(adUnitId);
        Console.WriteLine("AdMob rewarded video " + (loaded ? "loaded" : "failed to load"));
        if (loaded)
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        else
            OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs());
    }

    public bool IsLoaded()
    {
        return loaded;
    }

    // The video is used up before its handlers may request the next.
    public void Show()
    {
        loaded = false;
        Console.WriteLine("AdMob rewarded video shown");
        OnAdOpening?.Invoke(this, EventArgs.Empty);
        OnAdStarted?.Invoke(this, EventArgs.Empty);
        // Rewards every showing, unlike the real SDK.
        OnAdRewarded?.Invoke(this, EventArgs.Empty);
        OnAdClosed?.Invoke(this, EventArgs.Empty);
    }
}

public class BannerView
{
    string ad;

    public BannerView(string adUnitId, AdSize adSize, AdPosition position)
    {
        ad = "AdMob banner " + adUnitId + " at " + position;
    }

    public void LoadAd(AdRequest request)
    {
    }

    public void Show()
    {
        Console.WriteLine(ad + " shown");
    }

    public void Hide()
    {
        Console.WriteLine(ad + " hidden");
    }

    public void Destroy()
    {
        Console.WriteLine(ad + " destroyed");
    }
}
