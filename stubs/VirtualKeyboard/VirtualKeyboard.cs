// Stand-in for the VirtualKeyboard asset (an on-screen keyboard drawn on its own canvas). Open
// shows the keyboard canvas for an input object; Close hides it. Headless nobody types on it.
using UnityEngine;

public static class VirtualKeyboard
{
    public enum VirtualKeyboardType
    {
        ASCIICapable
    }

    private static Canvas keyboard;

    public static void Open(Canvas keyboardCanvas, GameObject inputObject, VirtualKeyboardType type)
    {
        Close();
        keyboard = keyboardCanvas;
        if (keyboard != null)
        {
            keyboard.gameObject.SetActive(true);
        }
        Debug.Log("Virtual keyboard opened for " + (inputObject != null ? inputObject.name : "nothing"));
    }

    public static void Close()
    {
        if (keyboard != null)
        {
            keyboard.gameObject.SetActive(false);
        }
        keyboard = null;
    }
}
