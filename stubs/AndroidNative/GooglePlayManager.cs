// Stand-in for the Android Native plugin (Stan's Assets): Google Play services' device accounts.
// RetrieveDeviceGoogleAccounts reads the setting STANDIN_GOOGLE_ACCOUNTS (a comma list of the
// device's Google accounts; unset = none) and answers at once.
using System;
using System.Collections.Generic;
using System.Linq;

public class GooglePlayManager : SA.Common.Pattern.Singleton<GooglePlayManager>
{
    public static event Action<List<string>> ActionAvailableDeviceAccountsLoaded;

    public List<string> deviceGoogleAccountList = new List<string>();

    public void RetrieveDeviceGoogleAccounts()
    {
        string setting = Environment.GetEnvironmentVariable("STANDIN_GOOGLE_ACCOUNTS") ?? string.Empty;
        deviceGoogleAccountList = setting.Split(',').Select(a => a.Trim()).Where(a => a.Length > 0).ToList();
        if (ActionAvailableDeviceAccountsLoaded != null)
        {
            // A handler of a page destroyed by EngineHost.Reset belongs to an earlier start in this
            // process (on a device each start is a new process): it is dropped, not called.
            foreach (Delegate handler in ActionAvailableDeviceAccountsLoaded.GetInvocationList())
                if (handler.Target is UnityEngine.Object && (UnityEngine.Object)handler.Target == null)
                    ActionAvailableDeviceAccountsLoaded -= (Action<List<string>>)handler;
            ActionAvailableDeviceAccountsLoaded?.Invoke(deviceGoogleAccountList);
        }
    }
}
