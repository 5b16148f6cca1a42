// Stand-in of Unity's ad service, written for this project: no ad is fetched or shown; a shown ad
// always plays to its end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        private static bool s_initialized;

        public static void Initialize(string gameId, bool testMode)
        {
            s_initialized = true;
        }

        /// <summary>
        /// Only the "video" placement exists, and only once the service is initialised.
        /// </summary>
        public static bool IsReady(string placementId)
        {
            return s_initialized && placementId == "video";
        }

        public static void Show(string placementId, ShowOptions options)
        {
            options.resultCallback?.Invoke(ShowResult.Finished);
        }

        internal static void Reset()
        {
            s_initialized = false;
        }
    }
}
