using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// The hourly bonus popup: shows the chips and hammers the three-hour bonus gives (from the
/// settings) and closes with the click sound.
/// </summary>
public class BonusPage : TargetBaseViewer<BonusPage>
{
	[SerializeField] private TextMeshProUGUI chipstext;
	[SerializeField] private TextMeshProUGUI hammertext;
	[SerializeField] private Button closebtn;

	void Start()
	{
		closebtn.onClick.AddListener(CloseOperation);
	}

	protected override void Show(BonusPage page)
	{
		base.Show(this);
		LoadResources load = Displayer.Instance.GetTargetViewer(typeof(LoadResources)) as LoadResources;
		if (load != null && load.defaultvalues != null)
		{
			chipstext.SetText(TeenPattiUtils.AddCommasOrConvertToLAndCr(load.defaultvalues.threebonuschips));
			hammertext.SetText(load.defaultvalues.threebonushammer + string.Empty);
		}
	}

	private void CloseOperation()
	{
		SoundPage sa = Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
		EventSender.SendEvent<string>(sa.playsoundbystate, "button");
		base.Hide();
	}
}
