// Stand-in for the Unity Ads service (UnityEngine.Advertisements). No ad is fetched or shown:
// a placement is ready once Initialize has run, and Show reports Outcome to the caller.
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
        static bool initialized;
        /// <summary>Host only: how the next videos end (Finished unless set).</summary>
        public static ShowResult Outcome = ShowResult.Finished;

        public static void Initialize(string gameId, bool testMode) { initialized = true; }
        public static bool IsReady() => initialized;
        public static bool IsReady(string placementId) => initialized;
        public static void Show() { }
        public static void Show(string placementId, ShowOptions options) { options?.resultCallback?.Invoke(Outcome); }
    }
}
