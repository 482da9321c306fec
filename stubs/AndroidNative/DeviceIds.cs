// Stand-in helper for the Android Native plugin (Stan's Assets): ids the device would give, made
// from the device id (SystemInfo.deviceUniqueIdentifier, the setting STANDIN_DEVICE_ID).
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

internal static class DeviceIds
{
    // Lower-case hex SHA-256 of "<purpose>:<device id>".
    public static string Make(string purpose)
    {
        return Convert.ToHexStringLower(SHA256.HashData(Encoding.UTF8.GetBytes(purpose + ":" + SystemInfo.deviceUniqueIdentifier)));
    }
}
