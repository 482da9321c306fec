// Stand-in helper for the Android Native plugin (Stan's Assets): ids the device would give, made
// from the device id (SystemInfo.deviceUniqueIdentifier, the setting STANDIN_DEVICE_ID).
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

internal static class DeviceIds
{
    // Lower-case hex SHA-256 of "<purpose>:<device id>".
    public static string Make(string purpose)
    {
        byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(purpose + ":" + SystemInfo.deviceUniqueIdentifier));
        StringBuilder hex = new StringBuilder();
        foreach (byte b in hash)
        {
            hex.Append(b.ToString("x2"));
        }
        return hex.ToString();
    }
}
