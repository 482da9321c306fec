// Stand-in for Unity Ads (UnityEngine.Advertisements): Advertisement. The build is for Android, a
// supported platform; Initialize records the game id and test mode (no ad is ever fetched).
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        private static string initializedGameId;

        public static bool isSupported
        {
            get { return true; }
        }

        public static void Initialize(string gameId, bool testMode)
        {
            initializedGameId = gameId;
            Debug.Log("Unity Ads initialised: " + gameId + (testMode ? " (test mode)" : string.Empty));
        }
    }
}
