// Stand-in for the Android Native plugin (Stan's Assets): local notifications. The game schedules
// none; the app is never launched from one, so the launch notification id is 0.
using System;
using UnityEngine;

public class AndroidNotificationManager : SA.Common.Pattern.Singleton<AndroidNotificationManager>
{
    public event Action<int> OnNotificationIdLoaded;

    public void LocadAppLaunchNotificationId()
    {
        if (OnNotificationIdLoaded != null)
        {
            OnNotificationIdLoaded(0);
        }
    }

    public void CancelAllLocalNotifications()
    {
        Debug.Log("Android: all local notifications cancelled");
    }
}
