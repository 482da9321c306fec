using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// The daily bonus popup the menu shows once a day has passed since the last one: it shows the
/// daily bonus amount from the settings and closes with the click sound.
/// </summary>
public class DailyRewardPage : TargetBaseViewer<DailyRewardPage>
{
	[SerializeField] private TextMeshProUGUI amounttext;
	[SerializeField] private Button closebtn;

	void Start()
	{
		closebtn.onClick.AddListener(CloseOperation);
	}

	protected override void Show(DailyRewardPage page)
	{
		base.Show(this);
		LoadResources load = Displayer.Instance.GetTargetViewer(typeof(LoadResources)) as LoadResources;
		if (load != null && load.defaultvalues != null)
		{
			amounttext.SetText(TeenPattiUtils.AddCommasOrConvertToLAndCr(load.defaultvalues.dailybonus));
		}
	}

	private void CloseOperation()
	{
		SoundPage sa = Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
		EventSender.SendEvent<string>(sa.playsoundbystate, "button");
		base.Hide();
	}
}
