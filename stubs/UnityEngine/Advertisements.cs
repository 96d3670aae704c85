// Plain stand-in for the Unity Ads SDK (UnityEngine.Advertisements): no ad network here. An ad is always ready;
// showing one writes a line naming it to standard output and reports that it was watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions { public Action<ShowResult> resultCallback; }

    public static class Advertisement
    {
        /// <summary>
        /// Always true in this stub; Unity Ads returns false until an ad has loaded.
        /// </summary>
        public static bool IsReady(string placementId = "video") => true;

        public static void Show(string placementId = "video", ShowOptions showOptions = null)
        {
            Console.WriteLine("[ad: " + placementId + ", Unity Ads stand-in, watched to the end]");
            showOptions?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
