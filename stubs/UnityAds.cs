// Stand-in for Unity Ads, with no ad server: ready once initialized with a game id; videos are watched to the end.
using System;

namespace UnityEngine.Advertisements;

public enum ShowResult { Failed, Skipped, Finished }

public class ShowOptions
{
    public Action<ShowResult> resultCallback;
}

public static class Advertisement
{
    static string gameId;

    public static void Initialize(string gameId)
    {
        Advertisement.gameId = gameId;
    }

    public static bool IsReady(string placementId)
    {
        return !string.IsNullOrEmpty(gameId);
    }

    public static void Show(string placementId, ShowOptions showOptions = null)
    {
        Console.WriteLine("Unity Ads " + placementId + " shown");
        showOptions?.resultCallback?.Invoke(ShowResult.Finished);
    }
}
