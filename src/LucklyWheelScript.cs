/*
 * Runs the prize wheel popup. Opening it shows the popup objects, sets speed to 450, picks a
 * random multiplier from 2 to 4, and starts a light that blinks every 0.3 s. Spinning turns the
 * wheel every frame, while a coroutine that ticks once a second lowers the speed by 30. After the
 * fifteenth tick, DesideLuck waits one more second and then sets isTriggerDetact, which
 * WhatsYourLuckScript reads to take the result. Closing stops both coroutines by name and hides
 * the popup.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LucklyWheelScript : MonoBehaviour {
    public static LucklyWheelScript instance;
    public GameObject[] popupActive;
    public GameObject rotateWheel;
    public GameObject lightOn;
    public Button spinButton;
    [HideInInspector]
    public bool isTriggerDetact;
    int speed;
    int timer;
    float randomNo;
    bool isRotateWheel;
    bool isLightOn;
	// Use this for initialization
	void Start () {
        instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	if(isRotateWheel)
        {
            // Turns the wheel clockwise by speed × multiplier degrees per second. For example, at
            // the start with a multiplier of 3 that is 1350°/s, and after fifteen ticks the speed
            // is 450 − 15·30 = 0, so the wheel comes to rest.
            rotateWheel.transform.Rotate(0, 0, -Time.deltaTime * speed * randomNo);
        }
	}
    public void lucklyWheelButtonClicked()
    {
        // Clears the flag left from an earlier spin, so a contact that happens before this spin
        // settles is not counted.
        isTriggerDetact = false;
        foreach (GameObject obj in popupActive)
        {
            obj.SetActive(true);
        }
        speed = 450;
        timer = 0;
        randomNo = UnityEngine.Random.Range(2f, 4f);
        spinButton.interactable = true;
        StartCoroutine("LightingTimer");
    }
    public void lucklyWheelClose()
    {
        StopCoroutine("LightingTimer");
        StopCoroutine("wheelRotateTimer");
        isRotateWheel = false;
        rotateWheel.transform.Rotate(0f, 0f, 0f);
        foreach (GameObject obj in popupActive)
        {
            obj.SetActive(false);
        }

    }
    public void startLucklyWheel()
    {
        isRotateWheel = true;
        spinButton.interactable = false;
        StartCoroutine("wheelRotateTimer");
    }
    /// <summary>
    /// Each tick starts itself again by name instead of looping, so that
    /// StopCoroutine("wheelRotateTimer") can end the chain. timer goes from 1 to 15, and the tick
    /// where it reaches 15 hands over to DesideLuck.
    /// </summary>
    IEnumerator wheelRotateTimer()
    {
        yield return new WaitForSeconds(1f);
        speed -= 30;
        timer++;
        if (timer <= 14)
        {
            StartCoroutine("wheelRotateTimer");
        }
        else
        {
            StartCoroutine("DesideLuck");
        }
    }
    IEnumerator LightingTimer()
    {
        yield return new WaitForSeconds(0.3f);
        if (isLightOn)
        {
            lightOn.SetActive(true);
        }
        else if (!isLightOn)
        {
            lightOn.SetActive(false);
        }
        // The flag is flipped after the light is set, so the light alternates on and off every 0.3
        // s until lucklyWheelClose stops the chain.
        isLightOn = !isLightOn;
        StartCoroutine("LightingTimer");
    }
    IEnumerator DesideLuck()
    {
        yield return new WaitForSeconds(1f);
        isTriggerDetact = true;
    }
}
