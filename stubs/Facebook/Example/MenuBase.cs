// Stand-in for the Facebook SDK for Unity's example scenes (Facebook.Unity.Example.MenuBase): the
// base of the example menus, which draw an IMGUI form through GetGui. Headless there is no IMGUI
// (the engine stand-in sends no OnGUI): a text field keeps its text and a button is never pressed.
// HandleResult logs the result as the example console does.
using UnityEngine;

namespace Facebook.Unity.Example
{
    public abstract class MenuBase : MonoBehaviour
    {
        protected abstract void GetGui();

        protected bool Button(string label)
        {
            return false;
        }

        protected void LabelAndTextField(string label, ref string text)
        {
        }

        protected void HandleResult(IResult result)
        {
            if (result == null)
            {
                Debug.Log("Null Response");
            }
            else if (!string.IsNullOrEmpty(result.Error))
            {
                Debug.Log("Error Response:\n" + result.Error);
            }
            else if (result.Cancelled)
            {
                Debug.Log("Cancelled Response:\n" + result.RawResult);
            }
            else
            {
                Debug.Log("Success Response:\n" + result.RawResult);
            }
        }
    }
}
