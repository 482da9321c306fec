// Stand-in for the Android Native plugin (Stan's Assets): device utilities. LoadAndroidId answers
// at once with an Android id (16 hex digits) made from the device id.
using System;

public class AndroidNativeUtility : SA.Common.Pattern.Singleton<AndroidNativeUtility>
{
    public static event Action<string> OnAndroidIdLoaded;

    public void LoadAndroidId()
    {
        if (OnAndroidIdLoaded != null)
        {
            OnAndroidIdLoaded(DeviceIds.Make("android_id").Substring(0, 16));
        }
    }
}
