/*
 * Shows a countdown from 00:10 to 00:00 for picking a game variation, then passes the pick to
 * GamePlayController, either on a button click or when the count drops below zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VariationScript : MonoBehaviour
{
    public Text timerText;
    int selectedVariation;

    int time = 10;
    public void startVariationTimer() {
        time = 10;
        // Stopping by name first keeps a restart from running two countdowns. This works only
        // because each start passes the coroutine's string name.
        StopCoroutine("startTimer");
        StartCoroutine("startTimer");
    }
    IEnumerator startTimer() {
        if (time > 9)
            timerText.text = "00:" + time;
        else
            timerText.text = "00:0" + time;
        yield return new WaitForSeconds(1f);
        time--;
        if (time < 0) { 
            hidePopupStartGame(selectedVariation);
        }
        else
            StartCoroutine("startTimer");
    }
    public void OnBtnClick(int num) {
        selectedVariation = num;
        hidePopupStartGame(num);
    }

    void hidePopupStartGame(int num) { 
        GamePlayController._instance.variationSelected(num);
        GamePlayController._instance.variationEffectinAll(num);
    }

}
