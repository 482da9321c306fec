using UnityEngine;

/// <summary>
/// The project's log call; writes through Debug.Log.
/// </summary>
public static class MyDebug
{
    public static void Log(string message)
    {
        Debug.Log(message);
    }
}
