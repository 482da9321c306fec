// Stand-in for the Android Native plugin (Stan's Assets): Google Cloud Messaging (push).
// RgisterDevice answers at once with a registration id made from the device id and the sender id
// (AndroidNativeSettings.GCM_SenderId; none set, the registration fails). No push ever arrives:
// the app was not launched from one and LoadLastMessage gives the empty last message.
using System;
using System.Collections.Generic;

public class GoogleCloudMessageService : SA.Common.Pattern.Singleton<GoogleCloudMessageService>
{
    private string senderId = string.Empty;

    public static event Action<GP_GCM_RegistrationResult> ActionCMDRegistrationResult;
    public static event Action<string> ActionCouldMessageLoaded;
    public static event Action<string, Dictionary<string, object>> ActionGCMPushLaunched;
    public static event Action<string, Dictionary<string, object>> ActionGCMPushReceived;

    public string registrationId = string.Empty;
    public string lastMessage = string.Empty;

    public void Init()
    {
        senderId = AndroidNativeSettings.Instance.GCM_SenderId ?? string.Empty;
    }

    public void RgisterDevice()
    {
        bool succeeded = senderId.Length > 0;
        if (succeeded)
        {
            registrationId = "gcm:" + DeviceIds.Make("gcm:" + senderId);
        }
        if (ActionCMDRegistrationResult != null)
        {
            ActionCMDRegistrationResult(new GP_GCM_RegistrationResult(succeeded));
        }
    }

    public void LoadLastMessage()
    {
        if (ActionCouldMessageLoaded != null)
        {
            ActionCouldMessageLoaded(lastMessage);
        }
    }
}
