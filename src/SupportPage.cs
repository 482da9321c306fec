/*
 * Support popup. Close plays the shared click and hides the page; the support button plays the
 * click and then calls ShareMail on the assigned SocialSharingTab.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SupportPage : TargetBaseViewer<SupportPage> {

	[SerializeField] private Button supportbtn;
	[SerializeField] private Button closebtn;
	public SocialSharingTab stab;
	
	void Start () {
		supportbtn.onClick.AddListener (SupportOperation);
		closebtn.onClick.AddListener (CloseOperation);
	}
	
	private void CloseOperation()
	{
		SoundPage soundpage=Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
	     EventSender.SendEvent<string>(soundpage.playsoundbystate,"button");  

		base.Hide();
	}
	
	private void SupportOperation()
	{
		
		SoundPage soundpage=Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
	     EventSender.SendEvent<string>(soundpage.playsoundbystate,"button");  
	
		// stab has to be assigned in the Inspector, and the argument is read from the running
		// TeenPattiServer instance at the moment of the press.
		stab.ShareMail (TeenPattiServer.instance.securityassign);		
	}
}
