// Stand-in for the Android Native plugin (Stan's Assets): toasts. The toast is logged.
using UnityEngine;

public static class AndroidToast
{
    public static void ShowToastNotification(string text, int duration)
    {
        Debug.Log("Android toast: " + text);
    }
}
