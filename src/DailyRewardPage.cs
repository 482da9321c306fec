using UnityEngine;
using TMPro;

/// <summary>
/// The daily bonus popup the menu shows once a day has passed since the last one: it shows the
/// daily bonus amount from the settings and closes with the click sound.
/// </summary>
public class DailyRewardPage : ClosablePage<DailyRewardPage>
{
	[SerializeField] private TextMeshProUGUI amounttext;

	protected override void Show(DailyRewardPage page)
	{
		base.Show(this);
		LoadResources load = Displayer.Instance.GetTargetViewer(typeof(LoadResources)) as LoadResources;
		if (load != null && load.defaultvalues != null)
		{
			amounttext.SetText(TeenPattiUtils.AddCommasOrConvertToLAndCr(load.defaultvalues.dailybonus));
		}
	}
}
