/*
 * Makes a Text pulse: it grows the font size by one every 0.02 seconds up to 68, then shrinks it
 * every 0.03 seconds back to 60, restarting the coroutine after each step.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ExtraAnim : MonoBehaviour {

	bool isZooming;

	void Start () {

		if(GetComponent<Text>())
		{
			StartCoroutine(TextAnimation());
			// The coroutine runs before this line and sees false, so it first shrinks the font by
			// one; later steps see true and grow it.
			isZooming = true;
		}
		if(this.name=="BG")
		{
			StartPopUpAnimation();
		}
		if(this.name=="BGGameplay")
		{
			StartZoomOutRoomAnimation();
		}
	}

	IEnumerator TextAnimation()
	{
		if(isZooming)
		{
			if(GetComponent<Text>().fontSize!=68)
			{
				yield return new WaitForSeconds(0.02f);
				GetComponent<Text>().fontSize=GetComponent<Text>().fontSize+1;
			}
			else
			{
				isZooming = false;
			}
		}
		if(isZooming==false)
		{
			if(GetComponent<Text>().fontSize!=60)
			{
				yield return new WaitForSeconds(0.03f);
				GetComponent<Text>().fontSize=GetComponent<Text>().fontSize-1;
			}
			else
			{
				isZooming = true;
			}
		}
		StartCoroutine(TextAnimation());
	}

	void StartPopUpAnimation()
	{
	}

	void StartZoomOutRoomAnimation()
	{
	}
}
