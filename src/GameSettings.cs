/*
 * Asset holding tunable numbers: the boot, blind, chaal and pot limits for the default, VVIP and
 * private table modes, plus the daily reward amount and wait.
 */
using UnityEngine;

[CreateAssetMenu (fileName = "Data", menuName = "Data/GameSettings", order = 1)]
public class GameSettings : ScriptableObject 
{

	// Default Table Mode
	[Header("Default Game Mode Settings")]
	public int startingBootAmountDefault;
	public int maxBlindDefault;
	public int maxChaalAmountDefault;
	public int maxPotAmountDefault;

	// VVIP Table Mode
	[Header("VVIP Table Game Mode Settings")]
	public int startingBootAmountVVIP;
	public int maxBlindVVIP;
	public int maxChaalAmountVVIP;
	public int maxPotAmountVVIP;

	// Private Mode
	[Header("Private Table Game Mode Settings")]
	public int startingBootAmountPrivate;
	public int maxBlindPrivate;
	public int maxChaalAmountPrivate;
	public int maxPotAmountPrivate;

	// Daily Reward
	[Header("Daily Reward Settings")]
	public int dailyRewardBonusAmount;
	public int rewardTimeHours;
	public int rewardTimeMinutes;
	public int rewardTimeSeconds;
}
