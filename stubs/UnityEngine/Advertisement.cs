// A stand-in for the Unity ad service, which doesn't run here: an ad is written out, not shown.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        // Set by Initialize; a host starting a new run sets it back to false.
        public static bool isInitialized { get; set; }

        public static void Initialize(string gameId) { isInitialized = true; }

        public static void Show(string placementId, ShowOptions options = null)
        {
            if (isInitialized)
            {
                Console.WriteLine("Ad shown: " + placementId);
            }
            options?.resultCallback?.Invoke(isInitialized ? ShowResult.Finished : ShowResult.Failed);
        }
    }
}
