// A plain stand-in for Unity Ads, not part of the game: no ad is played; Show says which one
// would be, and hands back what the host chose for the viewer.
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
        /// <summary>What the viewer does with the next ad; set by the host.</summary>
        public static ShowResult viewer = ShowResult.Finished;

        public static bool IsReady(string placementId) => true;

        public static void Show(string placementId)
        {
            Show(placementId, null);
        }

        public static void Show(string placementId, ShowOptions options)
        {
            var result = viewer;
            viewer = ShowResult.Finished;
            Console.WriteLine("ad shown: " + placementId + " (" + result + ")");
            options?.resultCallback?.Invoke(result);
        }
    }
}
