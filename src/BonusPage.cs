using UnityEngine;
using TMPro;

/// <summary>
/// The hourly bonus popup: shows the chips and hammers the three-hour bonus gives (from the
/// settings) and closes with the click sound.
/// </summary>
public class BonusPage : ClosablePage<BonusPage>
{
	[SerializeField] private TextMeshProUGUI chipstext;
	[SerializeField] private TextMeshProUGUI hammertext;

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
}
