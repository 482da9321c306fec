/*
 * Drives the settings panel. Start wires each button to a handler and schedules a delayed load of
 * the saved sound and vibration flags from PlayerPrefs; that load also pushes the mute state to
 * SoundPage. Each time the panel is shown, it fills in the player name and picks either the
 * Facebook picture or a default avatar. The sound and vibration buttons flip the bool fields, swap
 * their button sprite and save 1 or 0 under "SoundOn" or "VibrateOn". Most other buttons open
 * sibling pages through Displayer and send "button" to SoundPage.playsoundbystate for a click
 * sound, while logout clears session flags and returns to LoginPage.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using Facebook.Unity;

public class SettingPage : TargetBaseViewer<SettingPage> {


	[SerializeField] private Button soundbtn;
	[SerializeField] private Image profileimage;
	[SerializeField] private Button vibrationbtn;
	[SerializeField] private Button aboutbtn;
	[SerializeField] private Button rateusbtn;
	[SerializeField] private Button toggleSoundbtn;
	[SerializeField] private Button supportbtn;
	[SerializeField] private Button facebookLoginBtn;
	[SerializeField] private Button closebtn;
	[SerializeField] private Button changedetails;
	public GameObject profileobject;
	
	public Sprite soundon;
	public Sprite soundoff;
	public Sprite vibrateon;
	public Sprite vibrateoff;
	public TextMeshProUGUI pro;
	
	/// <summary>
	/// Both flags start true and are overwritten from PlayerPrefs once SoundOnOffVib runs.
	/// </summary>
	public bool isSound=true;
	public bool isVibrate=true;
	
	private void Start () {
		soundbtn.onClick.AddListener (SoundOperation);
		vibrationbtn.onClick.AddListener (VibrationOperation);
		aboutbtn.onClick.AddListener (AboutOperation);
		rateusbtn.onClick.AddListener (RateusOperation);
		supportbtn.onClick.AddListener (SupportOperation);
		facebookLoginBtn.onClick.AddListener (FacebookLoginOperation);
		closebtn.onClick.AddListener (CloseOperation);
		changedetails.onClick.AddListener (ChangeDetailOperation);		
		// Invoke finds the method by its string name, so renaming SoundOnOffVib silently stops the
		// load. The one-second delay sends the mute event after SoundPage's Start has had a chance
		// to add SoundMuteAction to soundmuteaction and build its sources.
		Invoke("SoundOnOffVib",1f);		
		
	}
	  
	private void SoundOnOffVib()
	{
	     // A missing key reads as 1, so sound and vibration count as on until the player turns
	     // them off; any saved value other than 1 means off.
	     isSound=PlayerPrefs.GetInt("SoundOn",1) == 1 ? true : false;
         isVibrate=PlayerPrefs.GetInt("VibrateOn",1) == 1 ? true : false;	
	     SoundPage soundpage=Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
	     // The mute value is the inverse of isSound, so a saved 0 sends true and mutes every
	     // AudioSource SoundPage created. The button sprites are not updated here.
	     EventSender.SendEvent<bool>(soundpage.soundmuteaction,!isSound);
	}
	

	protected override void Show (SettingPage page)
	{
		base.Show (this);		   
		GamePlayThreeCard table=Displayer.Instance.GetTargetViewer(typeof(GamePlayThreeCard)) as GamePlayThreeCard;
		
		// The profile panel and the change-details button are hidden again on every show, whatever
		// state they were left in.
		profileobject.SetActive(false);
		pro.SetText(PlayerProfile.Instance.teenpattiserverplayer.playername);

		LoadResources load=Displayer.Instance.GetTargetViewer(typeof(LoadResources)) as LoadResources;
		// With a live Facebook session, the picture stored on the player record is used; otherwise
		// the avatar held by the LoadResources viewer is shown.
		if(FB.IsLoggedIn){
			profileimage.sprite = PlayerProfile.Instance.playerdb.PlayerPic;
		}else{
			profileimage.sprite=load.avatar;
		}
		changedetails.gameObject.SetActive(false);
		
	}

	private void SoundOperation()
	{
		isSound=!isSound;
		// The sprite reflects the state after the flip: soundoff when sound is now off, soundon
		// when it is now on.
		var state=isSound==false? soundoff : soundon;		
		soundbtn.image.sprite=state ;

		SoundPage soundpage=Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;

		int s=isSound==false? 0 : 1;
		// Turning sound off sends mute true to all SoundPage sources, and turning it on sends
		// false.
		if(isSound==false){
				EventSender.SendEvent<bool>(soundpage.soundmuteaction,true);           
		}else{

					EventSender.SendEvent<bool>(soundpage.soundmuteaction,false);
				} 
		// Saved as 1 or 0 so that SoundOnOffVib restores it on the next start.
		PlayerPrefs.SetInt ("SoundOn", s);
		 SoundPage buttonsound=Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
	     // The click request goes out after the mute event, so it meets the sound state just
	     // chosen.
	     EventSender.SendEvent<string>(buttonsound.playsoundbystate,"button");  
	}
	
	private void ChangeDetailOperation()
	{
		Displayer.Instance.Display(typeof(ChangeDetailPage));
		SoundPage soundpage=Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
	     EventSender.SendEvent<string>(soundpage.playsoundbystate,"button");  

	}
	private void VibrationOperation()
	{
		isVibrate=!isVibrate;
		var state=isVibrate==false? vibrateoff : vibrateon;		
		vibrationbtn.image.sprite=state ;
		
		int s=isVibrate==false? 0 : 1;
		// Stored under "VibrateOn" and read back by SoundOnOffVib on the next start.
		PlayerPrefs.SetInt ("VibrateOn", s);
		SoundPage soundpage=Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
	     EventSender.SendEvent<string>(soundpage.playsoundbystate,"button");  
	}
	
	private void AboutOperation()
	{
		Displayer.Instance.Display(typeof(AboutPage));
		SoundPage soundpage=Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
	     EventSender.SendEvent<string>(soundpage.playsoundbystate,"button");  
	}
	
	
	private void RateusOperation()
	{
		Displayer.Instance.Display(typeof(RateusPage));
		SoundPage soundpage=Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
	     EventSender.SendEvent<string>(soundpage.playsoundbystate,"button");  
	}
	
	
	private void ToggleVibration()
	{
		isVibrate=!isVibrate;
	}
	
	
	private void SupportOperation()
	{

		Displayer.Instance.Display(typeof(SupportPage));
		SoundPage soundpage=Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
	     EventSender.SendEvent<string>(soundpage.playsoundbystate,"button");  
	}
	
	
	/// <summary>
	/// Signs the player out and returns to LoginPage. It returns at once, changing nothing, while
	/// the GamePlayThreeCard viewer's hidedobject is active.
	/// </summary>
	public void TakeLogoutOperation()
	{
		GamePlayThreeCard table=Displayer.Instance.GetTargetViewer(typeof(GamePlayThreeCard)) as GamePlayThreeCard;
		
		if(table.hidedobject.activeSelf){
			return;
		}
		
	    TeenPattiServer.instance.isfestgift=false;

		LoadResources load=Displayer.Instance.GetTargetViewer(typeof(LoadResources)) as LoadResources;
	    SoundPage soundpage=Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
		  // DisconnectServer is invoked by string name one second later, so LobbyDisconnect below
		  // runs first.
		  Invoke("DisconnectServer",1f);
		Singleton<PlayerProfile>.Instance.teenpattiserverplayer.isVVIP=false;
		MenuPage menu=Displayer.Instance.GetTargetViewer(typeof(MenuPage)) as MenuPage;
		menu.DeActivateVVIPOffers();
		
		
		TeenPattiServer.instance.isOneTimeLogin=false;
	    // Both branches end the same way; the Facebook branch first calls SetAutoFBLoggedIn(0) and
	    // then logs out of the SDK.
	    if(FB.IsLoggedIn){
			
			load.SetAutoFBLoggedIn(0);
			
			FB.LogOut();
			
		    Displayer.Instance.Hide(typeof(MenuPage));
			Displayer.Instance.Display(typeof(LoginPage));
			base.Hide();
			TeenPattiServer.instance.LobbyDisconnect();
		} else if(!FB.IsLoggedIn){
			
			Displayer.Instance.Hide(typeof(MenuPage));
			Displayer.Instance.Display(typeof(LoginPage));
			base.Hide();
			TeenPattiServer.instance.LobbyDisconnect();
		 
		 }
		
		
		
	}
	
	public void FacebookLoginOperation()
	{
		TeenPattiServer.instance.SendLogoutOperation();
	}
	
	private void DisconnectServer () {
		TeenPattiServer.instance.DisconnectFromServer();
	}
	private void FacebookLogoutOperation()
	{
		
	}
	
	private void CloseOperation()
	{
		SoundPage soundpage=Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
	     EventSender.SendEvent<string>(soundpage.playsoundbystate,"button");  

		base.Hide();
	}
}
