  /*
   * Opens the virtual keyboard on the given canvas, targeting inputObject or this GameObject when
   * it is unset, and closes it.
   */
  using UnityEngine;

public class OpenVirtualKeyboard : MonoBehaviour {

	public Canvas VirtualKeyboardObject;
	public GameObject inputObject;

	public void OpenKeyboard () {

		VirtualKeyboard.Open(
               VirtualKeyboardObject,
               (inputObject != null)? inputObject : this.gameObject,
               VirtualKeyboard.VirtualKeyboardType.ASCIICapable);
	}

     public void CloseKeyboard () {

      VirtualKeyboard.Close ();
	}    
}
