// Plain stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad is fetched or shown;
// once initialized, a shown video reports that it was watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        private static string _gameId;

        public static void Initialize(string gameId) => _gameId = gameId;

        public static bool IsReady(string placementId) => _gameId != null;

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Console.WriteLine("Ads: " + placementId + " played to the end");
            showOptions.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
