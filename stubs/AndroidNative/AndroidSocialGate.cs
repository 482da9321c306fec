// Stand-in for the Android Native plugin (Stan's Assets): SocialGate's share intent. The share
// sheet is logged.
using UnityEngine;

namespace SocialGate
{
    public static class AndroidSocialGate
    {
        public static void StartShareIntent(string caption, string message, string subject)
        {
            Debug.Log("Android share: " + caption + " | " + message + " | " + subject);
        }
    }
}
