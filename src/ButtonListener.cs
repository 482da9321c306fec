/*
 * Shows which button was clicked and pushes synthetic key events into input fields. MyClick writes
 * the label into selectedText, then types into any focused field; Update types into the selected
 * field when A is pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class ButtonListener : MonoBehaviour
{
    
    public Text selectedText; // Reference so we can use the UI text to display the clicked button.
    public void MyClick(GameObject obj) 
    {
        Text childTxt = obj.GetComponentInChildren<Text>();
        // Uses the first Text found under the clicked object, falling back to the object's name
        // when there is none.
        selectedText.text = "You selected " + (childTxt != null ? childTxt.text : obj.name);
		Debug.Log (selectedText.text); 


		InputField[] findObjects = FindObjectsOfType<InputField>();
		foreach (InputField inputField in findObjects) {
			         
			Debug.Log("in: "+inputField.name);
            // Only a focused field gets the caret moved to its end before the "b" key event, so
            // the character is appended rather than inserted mid-text.
            if(inputField.isFocused)
			{
                inputField.ActivateInputField();
                inputField.Select();
                inputField.MoveTextEnd(false);
				inputField.ProcessEvent(Event.KeyboardEvent("b"));
            }
		}
	
    }
    
    public void Update()
    {
        if(Input.GetKeyDown(KeyCode.A))
        {
            // Reads the EventSystem's selection, not focus, so this fires for a selected field
            // even if it is not being edited.
            GameObject selected = EventSystem.current.currentSelectedGameObject;
            if(selected != null) {
                var field = selected.GetComponent<InputField>();
                if(field != null) {
                    field.ProcessEvent(Event.KeyboardEvent("l"));
                }
            }
            
        }
    }
    
}
