/*
 * Deal popup whose two buttons are wired in Start. Close plays the shared click and hides the
 * page, while buy plays the click.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SuperDealPage : TargetBaseViewer<SuperDealPage>
{
	[SerializeField] private Button closebtn;
	[SerializeField] private Button buybtn;
	
	
	void Start () 
	{
		closebtn.onClick.AddListener(CloseOperation);
		buybtn.onClick.AddListener (BuyOperation);
	}
	
	private void CloseOperation()
	{
		SoundPage soundpage=Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
	     EventSender.SendEvent<string>(soundpage.playsoundbystate,"button");  
		base.Hide();
	}
	
	private void BuyOperation()
	{
		// The click is requested by sending "button" to the playsoundbystate action of the
		// SoundPage viewer that Displayer returns.
		SoundPage soundpage=Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
	     EventSender.SendEvent<string>(soundpage.playsoundbystate,"button");   
		
	}
}
