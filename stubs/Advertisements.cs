// Stand-in for the Unity Ads plug-in (UnityEngine.Advertisements): ready once initialised; Show
// prints and reports the rewarded video as watched.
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
        internal static bool isInitialized;

        public static void Initialize(string gameId)
        {
            isInitialized = true;
        }

        public static bool IsReady(string placementId)
        {
            return isInitialized;
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Engine.Say("ad", placementId + " watched");
            showOptions.resultCallback(ShowResult.Finished);
        }
    }
}
