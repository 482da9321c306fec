// Stand-in for the Facebook SDK for Unity's example scenes (Facebook.Unity.Example.MenuBase): the
// base of the example menus, which draw an IMGUI form in OnGUI through GetGui. Headless there is
// no IMGUI: a text field keeps its text and a button is never pressed. HandleResult keeps and logs
// the result as the example console does.
using UnityEngine;

namespace Facebook.Unity.Example
{
    public abstract class MenuBase : MonoBehaviour
    {
        protected string LastResponse = string.Empty;
        protected string Status = "Ready";

        protected abstract void GetGui();

        protected void OnGUI()
        {
            GetGui();
        }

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
                LastResponse = "Null Response";
            }
            else if (!string.IsNullOrEmpty(result.Error))
            {
                Status = "Error - Check log for details";
                LastResponse = "Error Response:\n" + result.Error;
            }
            else if (result.Cancelled)
            {
                Status = "Cancelled - Check log for details";
                LastResponse = "Cancelled Response:\n" + result.RawResult;
            }
            else
            {
                Status = "Success - Check log for details";
                LastResponse = "Success Response:\n" + result.RawResult;
            }
            Debug.Log(LastResponse);
        }
    }
}
