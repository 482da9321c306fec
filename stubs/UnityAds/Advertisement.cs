// Stand-in for Unity Ads (UnityEngine.Advertisements): Advertisement. The build is for Android, a
// supported platform; Initialize logs the game id and test mode (no ad is ever fetched).
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isSupported
        {
            get { return true; }
        }

        public static void Initialize(string gameId, bool testMode)
        {
            Debug.Log("Unity Ads initialised: " + gameId + (testMode ? " (test mode)" : string.Empty));
        }
    }
}
