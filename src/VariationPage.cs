/*
 * Popup whose only behaviour is its close button, which plays the shared "button" click through
 * SoundPage and then hides the page.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class VariationPage : TargetBaseViewer<VariationPage>
{
	[SerializeField] private Button closebtn;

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
	
}
