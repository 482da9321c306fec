// Stand-in for the Android Native plugin (Stan's Assets): its settings asset.
public class AndroidNativeSettings
{
    private static AndroidNativeSettings instance;

    public static AndroidNativeSettings Instance
    {
        get { return instance ?? (instance = new AndroidNativeSettings()); }
    }

    // The Google Cloud Messaging sender id GoogleCloudMessageService registers with.
    public string GCM_SenderId = string.Empty;
}
