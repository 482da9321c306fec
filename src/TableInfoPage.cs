/*
 * Popup that displays four table limits supplied by its caller and hides with a click sound when
 * closed.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class TableInfoPage : TargetBaseViewer<TableInfoPage>
{
	[SerializeField] private Button closebtn;
	[SerializeField] private TextMeshProUGUI maxchaaltext;
	[SerializeField] private TextMeshProUGUI maxpot;
	[SerializeField] private TextMeshProUGUI maxblind;
	[SerializeField] private TextMeshProUGUI bootamount;

	void Start () 
	{
		closebtn.onClick.AddListener(CloseOperation);
	}
	
	private void CloseOperation()
	{
		SoundPage sa=Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
	     EventSender.SendEvent<string>(sa.playsoundbystate,"button");  
		base.Hide();
	}
	
	/// <summary>
	/// Each string is written as given, in parameter order: maxchaal to maxchaaltext, maxpotstr to
	/// maxpot, maxblindstr to maxblind and bootamountstr to bootamount. Any number formatting
	/// happens in the caller.
	/// </summary>
	public void SetTableInfoPage(string maxchaal,string maxpotstr,string maxblindstr,string bootamountstr)
	{
		maxchaaltext.SetText(maxchaal);
		maxpot.SetText(maxpotstr);
		maxblind.SetText(maxblindstr);
		bootamount.SetText(bootamountstr);
	}
	
}
