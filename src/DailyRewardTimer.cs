/*
 * Gates a daily bonus button behind a countdown stored in PlayerPrefs. Start restores the locked
 * state and polls UpdateTimer every second. Claiming the reward stamps the current time, locks the
 * button, adds the bonus to the user's chips and sends the new total to the web service.
 * UpdateTimer compares the time elapsed since the stamp with the configured wait, and unlocks the
 * button once the wait has run out.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DailyRewardTimer : MonoBehaviour
{
	public static DailyRewardTimer _instance;
	public Button dailyRewardButton;
	public Text dailyRewardTimerText;

	private bool showRewardTimer;
	private DateTime oldDate;
	private DateTime newDate;
	private TimeSpan diff;
	private TimeSpan totalTimeToWait;

	int dailyRewardAmount;
	int dailyRewardTimeHH;
	int dailyRewardTimeMM;
	int dailyRewardTimeSS;


	void Awake ()
	{
		_instance = this;
	}

	void Start ()
	{
		// Only the stored string "false" locks the button, and any other stored value leaves it
		// unlocked.
		showRewardTimer = PlayerPrefs.GetString ("RewardButtonInteractable") == "false";
		if (showRewardTimer) {
			dailyRewardButton.interactable = false;
		}

		dailyRewardAmount = GamePlayController._instance.gameSettings.dailyRewardBonusAmount;
		dailyRewardTimeHH = GamePlayController._instance.gameSettings.rewardTimeHours;
		dailyRewardTimeMM = GamePlayController._instance.gameSettings.rewardTimeMinutes;
		dailyRewardTimeSS = GamePlayController._instance.gameSettings.rewardTimeSeconds;
		totalTimeToWait = new TimeSpan (dailyRewardTimeHH, dailyRewardTimeMM, dailyRewardTimeSS);

		// Invokes it every interval
		InvokeRepeating ("UpdateTimer", 0, 1f);

	}

	public void OnDailyRewardOkButton ()
	{
		UIManager._instance.DailyRewardPanel.SetActive (false);

		DateTime currentDate = System.DateTime.Now;
		dailyRewardButton.interactable = false;
		String date = Convert.ToString (currentDate);

		PlayerPrefs.SetString ("LastRewardTime", date);
		PlayerPrefs.SetString ("RewardButtonInteractable", "false");
		showRewardTimer = true;

		long totalAmount = WebServiceData._webInstance.userJSON.userChips + dailyRewardAmount;
		WebServiceData._webInstance.userJSON.userChips = totalAmount;
		WebServiceData._webInstance.UpdateUserChips (totalAmount,
			WebServiceData._webInstance.userJSON.totalHammer,
			WebServiceData._webInstance.userJSON.totalSho);

		// Refreshes the money label after a one-second delay, then updates the timer text right
		// away instead of waiting for the next poll.
		Invoke ("updateText", 1.0f);
	}

	void updateText()
	{
		GamePlayController._instance.myTotalMoneyTxt.text = WebServiceData._webInstance.userJSON.userChips.ToString();
		UpdateTimer ();
	}






	void UpdateTimer ()
	{
		if (showRewardTimer) {

			//save last time and compare the time difference; if greater than some time display the button.
			string lastRewardTime = PlayerPrefs.GetString ("LastRewardTime");
			oldDate = Convert.ToDateTime (lastRewardTime);

			newDate = System.DateTime.Now;
			// difference in time
			diff = newDate.Subtract (oldDate);
			totalTimeToWait = new TimeSpan (dailyRewardTimeHH, dailyRewardTimeMM, dailyRewardTimeSS);

			// Show time left
			diff = totalTimeToWait - diff;

			// At one second or less, including negative values after a long absence, the button
			// unlocks and later polls stop changing the text.
			if (diff.TotalSeconds <= 1) {
				showRewardTimer = false;
				PlayerPrefs.SetString ("RewardButtonInteractable", "true");
				dailyRewardTimerText.text = "Collect Bonus";
				dailyRewardButton.interactable = true;

				return;

			}
			// Update it to display it
			string timeUpdate = string.Format ("{0:00}:{1:00}:{2:00}", diff.Hours, diff.Minutes, diff.Seconds);
			dailyRewardTimerText.text = timeUpdate;
		}
	}
}
