/*
 * Handles a 2D trigger contact with the wheel once the wheel has settled. It clears the flag
 * first, so only the first contact after DesideLuck counts, and then compares the other object's
 * name.
 */
using UnityEngine;

public class WhatsYourLuckScript : MonoBehaviour {
	void OnTriggerEnter2D (Collider2D other) {
        if (LucklyWheelScript.instance.isTriggerDetact)
        {
            LucklyWheelScript.instance.isTriggerDetact = false;
            if(other.gameObject.name.Equals("hammer-chips-shoes"))
            {

            }
        }
	}
}
