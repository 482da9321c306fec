/*
 * Plays a short throw animation each time the object is enabled. Up to five children of the second
 * child are revealed one fifth of a second apart. At 0.6 seconds a throw sound plays and the kick
 * object appears at the destination. At one second everything is reset, the shoe button shows the
 * user's shoe count, and the object disables itself.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BootAnimationScript : MonoBehaviour {
	public GameObject initialPosition;
	public GameObject destination;

	float startTime;
	public float journeyTime = 1.0f;
	int childCountNumber;
	public GameObject kickGameobject;

	void DisableGameobject()
	{
		MyDebug.Log ("Called");
		kickGameobject.SetActive (false);

		//for shoes backhand
		foreach (Transform child in transform.GetChild(1)) 
		{ 
			child.gameObject.SetActive (false);
			child.localPosition = new Vector3(initialPosition.transform.localPosition.x , initialPosition.transform.localPosition.y - 20 , 0);
		}

		UIManager._instance.shoeButton.SetActive(true);
		UIManager._instance.shoeButton.transform.GetChild(0).GetComponent<Text>().text = WebServiceData._webInstance.userJSON.totalSho.ToString();

		gameObject.SetActive (false);
	}


	public void SetPosition()
	{
	}


	void OnEnable()
	{
		childCountNumber = 0;

		//for shoes backhand
		foreach (Transform child in transform.GetChild(1)) 
		{ 
			child.gameObject.SetActive (false);
			child.localPosition = new Vector3(initialPosition.transform.localPosition.x , initialPosition.transform.localPosition.y - 20 , 0);
			// The index is passed by value, so each coroutine keeps its own index; for example,
			// index 3 waits 0.6 seconds before its reveal.
			StartCoroutine(ActiveTheChild(childCountNumber));
			childCountNumber = childCountNumber + 1;
			if (childCountNumber == 5) {
				break;
				}

		}

		transform.GetChild (0).GetChild (0).gameObject.SetActive (true);

		Invoke ("DisableGameobject", 1.0f);
	}

	IEnumerator ActiveTheChild (int childCountIndex)
	{
		yield return new WaitForSeconds ((float)childCountIndex/5);
		transform.GetChild (1).GetChild (childCountIndex).gameObject.SetActive (true);

		if (childCountIndex == 0)
			Invoke ("OnCompletionOfAnimation", 0.6f);
	}


	void OnCompletionOfAnimation () 
	{
		// The sound is chosen by the GameObject's name, and any name other than HammerAnimation
		// plays the shoe sound.
		if (this.gameObject.name == "HammerAnimation") 
		{
			GamePlayController._instance.SoundManageSource.PlayOneShot (GamePlayController._instance.Hammer_Throw);
		} 
		else
		{
			GamePlayController._instance.SoundManageSource.PlayOneShot (GamePlayController._instance.Shoes_Throw);
			print ("complete throw");
		}
		kickGameobject.transform.localPosition = destination.transform.localPosition;
		kickGameobject.SetActive (true);
	}
}
