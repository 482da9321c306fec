/*
 * Run from the component's context menu, it logs 1 divided by b, or logs label with the exception
 * message if that division throws.
 */
using PlayerIOClient;
using System;
using System.Collections.Generic;
using UnityEngine;

public class DeviceLoginTest : MonoBehaviour
{
    public List<string> playingroomid;

    public int b = 3;
    [ContextMenu("DeviceLoginTest")]
    void Test()
    {
        string label = string.Empty;
        float quotient = 0;

        try
        {
            label = ",lsfld; ";
            // This is integer division, so b of 3 gives 0, and b of 0 throws
            // DivideByZeroException, which the catch below handles.
            quotient = 1 / b;
            UnityEngine.Debug.Log("Log HSJHS " + quotient);
        }
        catch (Exception e)
        {
            UnityEngine.Debug.Log("Log Exception " + label + "  " + e.Message);
        }


    }
}
