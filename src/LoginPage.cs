using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Text.RegularExpressions;
using Facebook.Unity;

public class LoginPage : TargetBaseViewer<LoginPage> 
{
    public GameControllerExample examp;
	#region Declaration
	[SerializeField] Button fbloginbtn = null;
	[SerializeField] Button playasguest = null;
    [SerializeField] private InputField xpcinput = null;
    [SerializeField] private Button xpuserconnect = null;
    #endregion
    public List<string> permissions;

	/* API Result */

    public string fbuserid;
    public string fbusername;
    public string fbemail;
	public string guestaccount;
    /* End Of Declaration */
	public string deviceuniqueid = string.Empty;
	/* Ids For Dummy */
	public Button btnid1;
	public Button btnid2;
	public MenuPage mpage;
	/* End Of Variable */
	private void Awake() 
	{
		fbloginbtn.onClick.AddListener(FacebookLoginOperation);
		playasguest.onClick.AddListener(PlayAsGuestOperation);
	}
	
	private void AndroidDeviceIDSave()
	{
		try
		{
			deviceuniqueid = SystemInfo.deviceUniqueIdentifier;
		}catch(Exception e)
		{
			GetAndroidId();
		}
	}

	public void GetAndroidId()
	{
		AndroidNativeUtility.OnAndroidIdLoaded += OnAndroidIdLoaded;
		AndroidNativeUtility.Instance.LoadAndroidId();
	}

    private void OnAndroidIdLoaded(string id)
    {
       
        AndroidNativeUtility.OnAndroidIdLoaded -= OnAndroidIdLoaded;
        deviceuniqueid = id;
    }
     
    private void XPuserOperation()
    {
        LoadResources load = Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoadResources)) as LoadResources;
		if(!load.defaultvalues.isGameEntry)return;
        string emailid = xpcinput.text;
		if(emailid.Contains("@gmail.com"))
		{
			emailid = emailid.Replace("@gmail.com",string.Empty);
		}

		Singleton<Displayer>.Instance.Hide(typeof(ConnectingPage));
		Singleton<PlayerProfile>.Instance.teenpattiserverplayer = new TeenPattiPlayerServer();
        Singleton<PlayerProfile>.Instance.teenpattiserverplayer.guestid = emailid;

		Singleton<PlayerProfile>.Instance.teenpattiserverplayer.guestname = emailid;
		Singleton<PlayerProfile>.Instance.teenpattiserverplayer.facebookid = string.Empty;
		Singleton<PlayerProfile>.Instance.teenpattiserverplayer.facebookname = string.Empty;
		Singleton<PlayerProfile>.Instance.teenpattiserverplayer.playername = emailid;
		Singleton<PlayerProfile>.Instance.teenpattiserverplayer.uniqueid = emailid;
		Singleton<PlayerProfile>.Instance.teenpattiserverplayer.hammer = load.defaultvalues.hammerlimit;
		Singleton<PlayerProfile>.Instance.teenpattiserverplayer.shoes = load.defaultvalues.shoes;
		Singleton<PlayerProfile>.Instance.teenpattiserverplayer.chips = decimal.Parse(load.defaultvalues.xpcchips);
		Singleton<PlayerProfile>.Instance.teenpattiserverplayer.coins = 0;
		if(Singleton<PlayerProfile>.Instance.playerdb != null && !string.Equals(Singleton<PlayerProfile>.Instance.playerdb.uniqueconid,emailid))
			{
				Singleton<PlayerProfile>.Instance.playerdb.uniquename = string.Empty;
				Singleton<PlayerProfile>.Instance.SetFacebookProfile(emailid,string.Empty,emailid,string.Empty);
			}else if(Singleton<PlayerProfile>.Instance.playerdb == null)
			{
				Singleton<PlayerProfile>.Instance.SetFacebookProfile(emailid,string.Empty,emailid,string.Empty);	
			}
		
		TeenPattiServer.instance.ConnectToLobby( (x) =>
		{
			if(x.Equals("CONNECT"))
			{
				Hide();
				Singleton<Displayer>.Instance.Display(typeof(MenuPage));
			}
			
		});

    }

	private void DeviceLoginCheck()
	{
	}

	private void GoogleHandler()
	{
		GooglePlayManager.ActionAvailableDeviceAccountsLoaded += ActionAvailableDeviceAccountsLoaded;
	}

	//Login
	private void Start()
	{
		#if UNITY_ANDROID
		Invoke("GetDeviceID" , 0.1f);
		#endif
		#if UNITY_IOS
		GetDeviceID();
		#endif
		Invoke("OneSignalDevice", 0.5f);
		Invoke("LoginProcessStart" , 2f);
		Invoke("GoogleHandler", 1f);
        btnid1.onClick.AddListener(ButtonIdOperation1);
		btnid2.onClick.AddListener(ButtonIdOperation2);
	}
	private void GetDeviceID()
	{
		AndroidDeviceIDSave();
	}
	private void OneSignalDevice()
	{
	}
    private void ButtonIdOperation1()
    {
		deviceuniqueid = "Unique1";
    }
	private void ButtonIdOperation2()
    {
		deviceuniqueid = "Unique2";
    }
	public void LoginProcessStart()
	{
		FB.Init(OnInitComplete, OnHideUnity);
	}

	private void OnInitComplete()
	{
	}
    protected override void Show(LoginPage page)
    {
        base.Show(this);
		mpage.isProcess = false;
		TeenPattiServer.instance.isFirstTimedeviceid = false;

    }
	private void OnHideUnity(bool isUnityShown)
	{
	}
	public void FbLoginAuto()
	{
		FacebookLoginOperation();
	}
	// Login
	public void FacebookLogin()
	{		
		FB.LogInWithReadPermissions(permissions,LoginCallback);
        
	}

	void LoginCallback(ILoginResult result)
	{
		if (FB.IsLoggedIn)
		{
			OnLoggedIn();
		}
		else
		{
			Singleton<Displayer>.Instance.Hide(typeof(ConnectingPage));
		}
	}
       
    void OnLoggedIn()
    {
		FB.API("/me?fields=id,name,email", HttpMethod.GET, GetUserData);
    }
	private void GetAllFriends()
	{
		FB.API("/me/friends?limit=5000", HttpMethod.GET, GetAllFriendsResponse);
	}
	public void GetAllFriendsResponse(IGraphResult result)
	{
		JSONObject jsonaccess = new JSONObject(result.RawResult.ToString());

		JSONObject jdata = jsonaccess.GetField("data");

		List<Friend> friends = new List<Friend>();
		for(int i = 0; i < jdata.Count ;i++)
		{
			Friend fd= new Friend();
			fd.friendname = jdata[i].GetField("name").str;
			fd.friendid = jdata[i].GetField("id").str;
			friends.Add(fd);
		}
	}
	public void GetUserData(IGraphResult result)
	{
		PlayerPrefs.SetInt("FbLogin",1);
		PlayerPrefs.SetInt("GuestLogin",0);
        var dict = Facebook.MiniJSON.Json.Deserialize(result.RawResult) as Dictionary<string, object>;
        if (dict == null || !dict.ContainsKey("id"))
        {
            Singleton<Displayer>.Instance.Hide(typeof(ConnectingPage));
            return;
        }
        string userId = dict["id"].ToString();
        fbuserid = userId;
        string username = dict["name"].ToString();
        fbusername = username;
        string useremail = string.Empty;
        
            try
            {
                if (Facebook.Unity.Utilities.TryGetValue<string>(dict, "email", out useremail))
                {
                    fbemail = useremail;
                }
            }
            catch(Exception e)
            {

            }
       
        LoadResources load = Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoadResources)) as LoadResources;
        if (!load.defaultvalues.isGameEntry) return;
        Singleton<Displayer>.Instance.Hide(typeof(ConnectingPage));
        Singleton<PlayerProfile>.Instance.teenpattiserverplayer = new TeenPattiPlayerServer();
		Singleton<PlayerProfile>.Instance.teenpattiserverplayer.guestid = string.Empty;
		Singleton<PlayerProfile>.Instance.teenpattiserverplayer.guestname = string.Empty;
		TeenPattiServer.instance.FacebookID = userId;
		TeenPattiServer.instance.GuestID = string.Empty;
        Singleton<PlayerProfile>.Instance.teenpattiserverplayer.facebookid = userId;
		Singleton<PlayerProfile>.Instance.teenpattiserverplayer.facebookname = username;
		Singleton<PlayerProfile>.Instance.teenpattiserverplayer.playername = username;
		Singleton<PlayerProfile>.Instance.teenpattiserverplayer.uniqueid = userId;
		Singleton<PlayerProfile>.Instance.teenpattiserverplayer.chips = decimal.Parse(load.defaultvalues.chips);
		Singleton<PlayerProfile>.Instance.teenpattiserverplayer.coins = 0;
		Singleton<PlayerProfile>.Instance.teenpattiserverplayer.hammer = load.defaultvalues.hammerlimit; 
		Singleton<PlayerProfile>.Instance.teenpattiserverplayer.shoes = load.defaultvalues.shoes;
		load.SetAutoFBLoggedIn(1);
			if(Singleton<PlayerProfile>.Instance.playerdb != null && !string.Equals(Singleton<PlayerProfile>.Instance.playerdb.facebookid,userId))
			{
				Singleton<PlayerProfile>.Instance.playerdb.uniquename = string.Empty;
				Singleton<PlayerProfile>.Instance.SetFacebookProfile(userId,userId,string.Empty,username);
			}else if(Singleton<PlayerProfile>.Instance.playerdb == null)
			{
				Singleton<PlayerProfile>.Instance.SetFacebookProfile(userId,userId,string.Empty,username);	
			}
		Singleton<PlayerProfile>.Instance.playerdb.PassData(userId,()=>{ MenuPage menu = Singleton<Displayer>.Instance.GetTargetViewer(typeof(MenuPage)) as MenuPage; });

		TeenPattiServer.instance.ConnectToLobby( (x) =>
		{
			if(x.Equals("CONNECT"))
			{
				Hide();
				Singleton<Displayer>.Instance.Display(typeof(MenuPage));
			}
			
		});
	

	}

	public void SendDeviceDetail()
	{
		TeenPattiServer.instance.SendUniqueIDToServer(deviceuniqueid);
	}

	void FacebookLoginOperation()
	{
		TeenPattiServer.instance.gameclient = null;
		Singleton<Displayer>.Instance.Display(typeof(ConnectingPage));
		FacebookLogin();
		SoundPage soundpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
		EventSender.SendEvent(soundpage.playsoundbystate,"button");
	}
	void PlayAsGuestOperation()
	{
		TeenPattiServer.instance.gameclient = null;
		
		Singleton<Displayer>.Instance.Display(typeof(ConnectingPage));
		SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.RetrieveDeviceGoogleAccounts();
		SoundPage soundpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
		EventSender.SendEvent(soundpage.playsoundbystate,"button");
	}

	/* Update Content */
	void FixedUpdate()
	{	
		if(hidedobject.activeSelf)
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				Singleton<Displayer>.Instance.Display(new ErrorPopup.Popup("Do you want to quit ?",()=> 
				{
					Application.Quit();
				},()=>
				{
					return;
				}));
			}
		}
	}

	private void ActionAvailableDeviceAccountsLoaded(List<string> accounts)
	{
		List<string> googleaccounts = SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.deviceGoogleAccountList;
		if(googleaccounts == null || googleaccounts.Count == 0)
		{
			Singleton<Displayer>.Instance.Hide(typeof(ConnectingPage));
			Singleton<Displayer>.Instance.Display(typeof(PopupPanelPage));
			PopupPanelPage noaccountpopup = Singleton<Displayer>.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
			noaccountpopup.PassMessageWithTitle("Remind","Must have Google Gmail Account");
			return;
		}
		Debug.Log("Google Account ID " + SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.deviceGoogleAccountList[0]);
		LoadResources load = Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoadResources)) as LoadResources;
		string emailcheck = SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.deviceGoogleAccountList[0];
		string nameonly = string.Empty;
		if(emailcheck.Contains("@gmail.com"))
		{
			emailcheck = emailcheck.Replace("@gmail.com",string.Empty);
		}else
		{
			Singleton<Displayer>.Instance.Display(typeof(PopupPanelPage));
			PopupPanelPage popup = Singleton<Displayer>.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
			popup.PassMessageWithTitle("Remind","Must have Google Gmail Account");
			load.defaultvalues.isGameEntry = true;
		}
		if(!load.defaultvalues.isGameEntry)return;
		nameonly = emailcheck;
		string pattern = "[\\~#%&*{}./:<>?|\"-]";
         string replacement = "gtp";
         Regex rgx = new Regex(pattern);
         string result = Regex.Replace(rgx.Replace(emailcheck, replacement), @"\s+", "gtp");
		 emailcheck = result;
		Singleton<Displayer>.Instance.Hide(typeof(ConnectingPage));
		Singleton<PlayerProfile>.Instance.teenpattiserverplayer = new TeenPattiPlayerServer();
		TeenPattiServer.instance.FacebookID = string.Empty;
		TeenPattiServer.instance.GuestID = emailcheck;
		Singleton<PlayerProfile>.Instance.teenpattiserverplayer.guestid = emailcheck;
        Singleton<PlayerProfile>.Instance.teenpattiserverplayer.guestname = nameonly;
		Singleton<PlayerProfile>.Instance.teenpattiserverplayer.facebookid = string.Empty;
		Singleton<PlayerProfile>.Instance.teenpattiserverplayer.facebookname = string.Empty;
		Singleton<PlayerProfile>.Instance.teenpattiserverplayer.playername = nameonly;
		Singleton<PlayerProfile>.Instance.teenpattiserverplayer.uniqueid = emailcheck;
		Singleton<PlayerProfile>.Instance.teenpattiserverplayer.hammer = load.defaultvalues.hammerlimit;
		Singleton<PlayerProfile>.Instance.teenpattiserverplayer.shoes = load.defaultvalues.shoes;
		Singleton<PlayerProfile>.Instance.teenpattiserverplayer.chips = decimal.Parse(load.defaultvalues.chips);
		Singleton<PlayerProfile>.Instance.teenpattiserverplayer.coins = 0;
			if(Singleton<PlayerProfile>.Instance.playerdb != null && !string.Equals(Singleton<PlayerProfile>.Instance.playerdb.uniqueconid,emailcheck))
			{
				Singleton<PlayerProfile>.Instance.playerdb.uniquename = string.Empty;
				Singleton<PlayerProfile>.Instance.SetFacebookProfile(emailcheck,string.Empty,nameonly,string.Empty);
			}else if(Singleton<PlayerProfile>.Instance.playerdb == null)
			{
				Singleton<PlayerProfile>.Instance.SetFacebookProfile(emailcheck,string.Empty,nameonly,string.Empty);	
			}
		
			TeenPattiServer.instance.ConnectToLobby( (x) =>
		{
			if(x.Equals("CONNECT"))
			{
				Hide();
				Singleton<Displayer>.Instance.Display(typeof(MenuPage));
			}
			
		});
	}
}
