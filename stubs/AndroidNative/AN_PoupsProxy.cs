// Stand-in for the Android Native plugin (Stan's Assets): native popups. Nothing is drawn; the
// popup is logged.
using UnityEngine;

public static class AN_PoupsProxy
{
    public static void showMessage(string title, string message)
    {
        showMessage(title, message, default(AndroidDialogTheme));
    }

    public static void showMessage(string title, string message, AndroidDialogTheme theme)
    {
        Debug.Log("Android popup: " + title + " | " + message);
    }
}
