/*
 * Connects the game client to Player.IO and Android push messaging, and persists across scenes as
 * a singleton. Awake stores the instance, subscribes to Google Cloud Messaging events and wires
 * the card-decision buttons. Start wires the debug buttons, schedules device registration and
 * builds a guest PlayerServer from the device identifier. LobbyConnectTest authenticates, joins
 * the "Lobby" service room, and stores the resulting Connection and Client in shared fields. It
 * routes incoming messages to handlemessage and disconnects to Disconnection, then loads the
 * client database before showing the menu.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.EventSystems;

using UnityEngine.UI;
using PlayerIOClient;
using UnityEngine.Events;

public partial class TeenPattiServer : MonoBehaviour
{
    public bool isLocal;

    /// <summary>
    /// Assigned in Awake, so it refers to whichever instance woke most recently.
    /// </summary>
    public static TeenPattiServer instance;
    public Button disconnectbtn;
    public int ROOMLIMIT = 1000;
    public GameObject towerobject;
    public List<Image> towerlines;

    public Text towertext;

    /// <summary>
    /// Passed as the game id to PlayerIO.Authenticate in LobbyConnectTest.
    /// </summary>
    public string gtpgameid = string.Empty;
    /// <summary>
    /// Emptied each time the lobby room is joined.
    /// </summary>
    public List<string> gameplayrooms = new List<string>();
    [SerializeField]
    Button connectroomtest;
    [SerializeField]
    Button lobbyconnecttestbtn;

    [SerializeField]
    Button errorbtn;
    [SerializeField]
    Button togglelog;

    [SerializeField]
    Button playerreport;

    public Button localNetFail;

    public string gmailtestid = string.Empty;

    public Button triobtn;
    public Button purerunbtn;
    public Button notsetbutton;

    /// <summary>
    /// The three card-decision handlers send only when the local profile's uniqueid equals this
    /// value; for any other player their buttons do nothing.
    /// </summary>
    public string TRIOPAIRID = string.Empty;

    /// <summary>
    /// Filled from the messaging service's registrationId only when registration succeeds; a
    /// failure leaves the previous value.
    /// </summary>
    string registerid = string.Empty;

    bool isNotRegisterSet;
    
    public bool isonlog;

    private bool isLocalNetTest;

    private int coni;
    public string connectedroomname;
    public string lobbyroominfo;
    public PlayerServer playerserver;
    /// <summary>
    /// Starts as a no-op lambda, so invoking it never needs a null check; Start appends
    /// SuccessDeviceLogin with +=.
    /// </summary>
    public Action<bool> successdevicelogin = (a) => { };
    public string GuestID = string.Empty;
    public string FacebookID = string.Empty;
    /// <summary>
    /// Eleven date/time layouts, mostly month-first with optional 'tt' AM/PM. The last is
    /// year-first 24-hour with milliseconds after a comma.
    /// </summary>
    private string[] dateFmt = new string[] { "M/d/yyyy h:mm:ss tt", "M/d/yyyy h:mm tt", "MM/dd/yyyy hh:mm:ss", "M/d/yyyy h:mm:ss", "M/d/yyyy hh:mm tt", "M/d/yyyy hh tt", "M/d/yyyy h:mm", "M/d/yyyy h:mm", "MM/dd/yyyy hh:mm", "M/dd/yyyy hh:mm", "yyyy-MM-dd HH:mm:ss,fff" };
    public decimal guestchips;
    public decimal fbchips1;
    public decimal fbchips2;
    public decimal fbchips3;
    public bool isOneTimeLogin;
    public Action switchcallaction;
    /// <summary>
    /// Receives the hash code string of each lobby connection. Like connections below, it is
    /// appended on every join and not cleared here.
    /// </summary>
    public List<string> pioconnectiondatas = new List<string>();
    public List<Connection> connections = new List<Connection>();
    public PlayerServer currentplayer;
    /// <summary>
    /// Raised with "CONNECT" through EventSender once the client database has loaded after a lobby
    /// join.
    /// </summary>
    public Action<string> lobbyhandler;
    public MenuPage mpage;
    private bool issimplelobbyconnect;
    public Action<string> loaddatahandler;
    /// <summary>
    /// Defaults to an empty lambda, like roomsavehandler, resetroomleavehandler, newroomaction and
    /// the other pre-initialised actions, so they can be invoked unguarded.
    /// </summary>
    public Action leavehandleraction = () => { };
    public int tablecodea;
    public double dtabledata;
    public string inputdata = string.Empty;
    public Action<double> pvttableaction;
    private double playertableid;
    [SerializeField]
    Button restart;
    [SerializeField]
    Button btn1;
    [SerializeField]
    Button btn2;
    [SerializeField]
    Button btn3;
    [SerializeField]
    Button btn4;
    [SerializeField]
    Button btn5;
    [SerializeField]
    Button btn6;
    [SerializeField]
    Button btn7;
    [SerializeField]
    Button btn8;
    [SerializeField]
    Button btn9;
    [SerializeField]
    Button btn10;
    [SerializeField]
    Button btn11;
    [SerializeField]
    Button btn12;
    [SerializeField]
    Button btn13;
    [SerializeField]
    Button btn14;
    [SerializeField]
    Button btn15;
    [SerializeField]
    Button btn16;
    [SerializeField]
    Button btn17;
    [SerializeField]
    Button btn18;
    [SerializeField]
    string fbkey;
    [SerializeField]
    Client currentclient;
    /// <summary>
    /// The active room connection. It is null until a lobby join succeeds, which is why every send
    /// helper checks it first.
    /// </summary>
    public Connection pioconnection;
    [SerializeField]
    List<Message> msgList = new List<Message>();
    public bool joinedroom;
    private string infomsg;
    private bool islock;
    private string userid;
    public bool IsTestingLocal;
    public GamePlayThreeCard rtest;
    public GamePlayMenuPage gpage;
    public string roomname = "Game";
    public string currentTablename;
    public Action<string> conroomaction;
    private string currentglobalid = string.Empty;
    private bool isRoomFull;
    public string registrationId = string.Empty;
    public string pvttableid = string.Empty;
    private string currentgameplayroom = string.Empty;
    /// <summary>
    /// Set to the same Client as currentclient when the lobby is joined.
    /// </summary>
    public Client gameclient;
    public Action roomsavehandler = () => { };
    public Action resetroomleavehandler = () => { };
    public string joinroomname = string.Empty;
    public string currentdevicelogin = string.Empty;
    private bool ismakevip;
    public Action<bool> vipmakehandler;
    public bool isSaved;
    private string bootindeviceid = string.Empty;
    public Action<bool> privatetablesuccessaction;
    private int msgcounter;
    public bool isgameConnected;
    public bool disconnected;
    private bool isCheckOneTime;
    private float currentTime;
    private float pingtimer;
    public float signaltower = 4f;
    private bool isreconnecting;
    public float yellowtime;
    public bool isfirsttime;
    public float diffpingtimer;
    public bool checkIsConnected;
    public float finallimit = 100f;
    public bool isLobbyConnected;
    [SerializeField]
    bool isRoomConnected;
    private float servertimer;
    private float lobbytimer;
    public string enc;
    private float timeb;
    public bool showswitch;
    private float dttime = 5f;
    public float timea;
    private TeenPattiPlayer rplayer;
    private string msg_a = string.Empty;
    private bool isOneTime;
    private string logtexta = string.Empty;
    public string switchroomnamea = string.Empty;
    public Action<bool> pvttablehandler;
    public int pvtcurrentindex;
    private decimal nonviplimitval;
    private bool isvvipcheck;
    public Action<RoomInfo[]> roominfohandler;
    public string key = "maxplayers";
    public bool isKey;
    public string maxplayer = "4";
    public Action<string> newroomaction = (a) => { };
    public List<TableRoomData> tables = new List<TableRoomData>();
    public List<TableRoomData> mewtables;
    public Action<bool> loadhandler, tn;
    public bool isgamesearch;
    public string newroom = string.Empty;
    public string serverroomid = string.Empty;
    public string currentconnectionid;
    public bool isSwitchTable;
    private float timer;
    private bool isRoomFind;
    public float forcedisconnector;
    private int devicecounterdetail;
    public int responselength;
    public MenuPage mpagec;
    public bool isMsgProcess = true;
    public string logb = string.Empty;
    public List<string> msgtypes = new List<string>();
    public bool isGameLeave = true;
    public int saverooom;
    public PlayerDBSave winnerdb;
    private int dbrewardday;
    private int dbrewardmonth;
    private int dbrewardyear;
    private bool isrewardget;
    private decimal newrecord;
    private decimal drewardvalue;
    private bool isPassMessage;
    public bool isfestgift;
    public int serverday;
    public int servermonth;
    public int serveryear;
    public List<string> playingroomid = new List<string>();
    public string sitorder = string.Empty;
    private Action<bool> videohandler;
    public bool nolimitvideo;
    public int currentvideoday;
    public List<string> showopencards;
    public bool isleave;
    public bool isswitchleave;
    private bool isLobbyConnectCall;
    public Action<bool> savedbcallbacksuccess = (a) => { };
    public Action<List<LeaderboardPack>> leaderboardaction = (a) => { };
    public string playername;
    public string refid2;
    public string fbdetailsearch;
    public string guestsearch;
    public int currentRemoveDays = 1;
    public int TestDays;
    public List<string> idsb = new List<string>();
    public string removerecord = string.Empty;
    public bool isFirstTimedeviceid;
    private bool isPaused;
    private bool isupdatefocus;
    private bool isupupdatefocus;
    private float notfocustime;
    public List<FbGuest> fbguests = new List<FbGuest>();
    public List<Leaderboard> boards = new List<Leaderboard>();
    public Action<DatabaseObject[]> boardhandler;
    public string fakeddeviceid = "abcdef";
    public string tempdb = string.Empty;
    public int counter;
    private int diffcounter;
    public float logindevicetime;
    public List<LoginDevice> devicelist = new List<LoginDevice>();
    public List<LoginDevice> prevlist = new List<LoginDevice>();
    private int MAXSETTIMER = 3;
    public List<LoginDevice> filterdevices = new List<LoginDevice>();
    public string ida = "YOUR_FACEBOOK_ID";
    public int day;
    public int month;
    public int year;
    public string loadpreviousstring = string.Empty;

    void Awake()
    {
        instance = this;
        // Handlers are attached before Init so events raised during initialisation reach them.
        GoogleCloudMessageService.ActionCMDRegistrationResult += HandleActionCMDRegistrationResult;
        GoogleCloudMessageService.ActionCouldMessageLoaded += OnMessageLoaded;
        GoogleCloudMessageService.ActionGCMPushLaunched += HandleActionGCMPushLaunched;
        GoogleCloudMessageService.ActionGCMPushReceived += HandleActionGCMPushReceived;
        // The sender id must be set before Init is called.
        AndroidNativeSettings.Instance.GCM_SenderId = "YOUR_GCM_SENDER_ID";
        GoogleCloudMessageService.Instance.Init();
        // Each button sends one fixed "CardDecision" value; see TrioSet, PureSet and NotSet.
        triobtn.onClick.AddListener(TrioSet);
        purerunbtn.onClick.AddListener(PureSet);
        notsetbutton.onClick.AddListener(NotSet);
    }

    /// <summary>
    /// Sends "CardDecision" with "TRIO" only when a connection exists and the local player's
    /// uniqueid equals TRIOPAIRID. Otherwise the click is ignored.
    /// </summary>
    private void TrioSet()
    {
        if (pioconnection != null && Singleton<PlayerProfile>.Instance.teenpattiserverplayer.uniqueid.Equals(TRIOPAIRID))
        {
            pioconnection.Send("CardDecision", new object[] { "TRIO" });
        }
    }

    /// <summary>
    /// Same as TrioSet but sends "PURERUN". Here uniqueid is read before the connection check, so
    /// uniqueid must be non-null even while disconnected.
    /// </summary>
    private void PureSet()
    {
        if (Singleton<PlayerProfile>.Instance.teenpattiserverplayer.uniqueid.Equals(TRIOPAIRID) && pioconnection != null)
        {
            pioconnection.Send("CardDecision", new object[] { "PURERUN" });
        }
    }

    /// <summary>
    /// Same as PureSet but sends "NONE"; uniqueid is likewise read before the connection is
    /// checked.
    /// </summary>
    private void NotSet()
    {
        if (Singleton<PlayerProfile>.Instance.teenpattiserverplayer.uniqueid.Equals(TRIOPAIRID) && pioconnection != null)
        {
            pioconnection.Send("CardDecision", new object[] { "NONE" });
        }
    }

    void RegisterAndroidPush()
    {
    }

    /// <summary>
    /// Shows a fixed Android toast message, with 1 passed as its duration argument.
    /// </summary>
    private void Toast()
    {
        AndroidToast.ShowToastNotification(
                  "Hello Toast",
                  1
              );
    }

    private void Local()
    {
    }

    /// <summary>
    /// Subscribes OnNotificationIdLoaded and then requests the launch notification id, so the reply
    /// reaches the handler. Each call adds another subscription.
    /// </summary>
    private void LoadLaunchNotification()
    {
        SA.Common.Pattern.Singleton<AndroidNotificationManager>.Instance.OnNotificationIdLoaded += OnNotificationIdLoaded;
        SA.Common.Pattern.Singleton<AndroidNotificationManager>.Instance.LocadAppLaunchNotificationId();
    }

    private void CanselLocal()
    {
    }

    /// <summary>
    /// Cancels every scheduled local notification through the notification manager singleton.
    /// </summary>
    private void CancelAll()
    {
        SA.Common.Pattern.Singleton<AndroidNotificationManager>.Instance.CancelAllLocalNotifications();
    }

    /// <summary>
    /// Asks the messaging service to register the device; the outcome arrives in
    /// HandleActionCMDRegistrationResult.
    /// </summary>
    private void Reg()
    {
        SA.Common.Pattern.Singleton<GoogleCloudMessageService>.Instance.RgisterDevice();
    }

    /// <summary>
    /// Requests the last received message; the result is reported through OnMessageLoaded.
    /// </summary>
    private void LoadLastMessage()
    {
        SA.Common.Pattern.Singleton<GoogleCloudMessageService>.Instance.LoadLastMessage();
    }

    //
    //--------------------------------------
    // Events
    //--------------------------------------
    //


    void HandleActionGCMPushReceived(string message, Dictionary<string, object> data)
    {
        foreach (var item in data)
        {
        }
    }

    void HandleActionGCMPushLaunched(string message, Dictionary<string, object> data)
    {
        foreach (var item in data)
        {
        }
    }

    /// <summary>
    /// Only a successful result copies the registration id, read from the service singleton rather
    /// than from res.
    /// </summary>
    void HandleActionCMDRegistrationResult(GP_GCM_RegistrationResult res)
    {
        if (res.IsSucceeded)
        {
            registerid = SA.Common.Pattern.Singleton<GoogleCloudMessageService>.Instance.registrationId;
        }


    }

    /// <summary>
    /// Shows a dialog containing the notification id the app was launched with.
    /// </summary>
    void OnNotificationIdLoaded(int notificationid)
    {
        AN_PoupsProxy.showMessage("Loaded", "App was laucnhed with notification id: " + notificationid, default(AndroidDialogTheme));
    }

    /// <summary>
    /// Displays the service's lastMessage field, not the msg argument.
    /// </summary>
    void OnMessageLoaded(string msg)
    {
        AN_PoupsProxy.showMessage("Message Loaded", "Last GCM Message: " + SA.Common.Pattern.Singleton<GoogleCloudMessageService>.Instance.lastMessage, default(AndroidDialogTheme));
    }

    /// <summary>
    /// Called by name through Invoke three seconds after Start, giving the service time to
    /// initialise after Awake's Init.
    /// </summary>
    void CallAndroidRegister()
    {
        SA.Common.Pattern.Singleton<GoogleCloudMessageService>.Instance.RgisterDevice();
    }

    // Use this for initialization
    void Start()
    {
        // Keeps this singleton and its connection alive across scene loads.
        DontDestroyOnLoad(gameObject);
        // vSync must be off for Application.targetFrameRate (45 below) to take effect.
        QualitySettings.vSyncCount = 0;
        // Keeps frames running while the app is unfocused, so network callbacks continue to be
        // processed.
        Application.runInBackground = true;
        Application.targetFrameRate = 45;
        btn1.onClick.AddListener(User1Operation);
        btn2.onClick.AddListener(User2Operation);
        btn3.onClick.AddListener(User3Operation);
        btn4.onClick.AddListener(User4Operation);
        btn5.onClick.AddListener(User5Operation);
        btn6.onClick.AddListener(User6Operation);
        btn7.onClick.AddListener(User7Operation);
        btn8.onClick.AddListener(User8Operation);
        btn9.onClick.AddListener(User9Operation);
        btn10.onClick.AddListener(User10Operation);
        btn11.onClick.AddListener(User11Operation);
        btn12.onClick.AddListener(User12Operation);
        btn13.onClick.AddListener(User13Operation);
        btn14.onClick.AddListener(User14Operation);
        btn15.onClick.AddListener(User15Operation);
        btn16.onClick.AddListener(User16Operation);
        btn17.onClick.AddListener(User17Operation);
        btn18.onClick.AddListener(User18Operation);

        // The string must match the method name exactly, or Invoke silently does nothing.
        Invoke("CallAndroidRegister", 3f);

        playerserver = new PlayerServer();
        string deviceid = SystemInfo.deviceUniqueIdentifier.ToString();
        playerserver.playstoreid = SystemInfo.deviceUniqueIdentifier.ToString();
        // Builds the guest name from the last four characters of the device id, so an id ending
        // "9f3a" gives "Guest9f3a". Ids shorter than four characters make Substring throw.
        playerserver.playstorename = "Guest" + deviceid.Substring(deviceid.Length - 4);
        playerserver.emailid = "test@test.com";

        disconnectbtn.onClick.AddListener(DisconnectFromServer);
        connectroomtest.onClick.AddListener(ConnectRoomOperation);
        localNetFail.onClick.AddListener(LocalNetFail);
        lobbyconnecttestbtn.onClick.AddListener(LobbyConnectTest);
        // Appends to the no-op default, so both run on invocation.
        successdevicelogin += SuccessDeviceLogin;
        errorbtn.onClick.AddListener(ErrorOperation);
        togglelog.onClick.AddListener(LogOnOfListener);

        playerreport.onClick.AddListener(SendPlayersReport);


    }

    /// <summary>
    /// Toggles isonlog and enables or disables the Console on the object named "Log". That object
    /// must exist, because Find returns null otherwise.
    /// </summary>
    void LogOnOfListener()
    {
        isonlog = !isonlog;
        GameObject.Find("Log").GetComponent<Console>().enabled = isonlog;
    }



    /// <summary>
    /// Sends "MakeErrorTurn" with the value 1, only while a connection exists.
    /// </summary>
    void ErrorOperation()
    {
        if (pioconnection != null)
        {
            pioconnection.Send("MakeErrorTurn", 1);
        }

    }

    /// <summary>
    /// Only flips the flag; the flag has no other effect in these methods.
    /// </summary>
    void LocalNetFail()
    {
        isLocalNetTest = !isLocalNetTest;
    }

    /// <summary>
    /// Parameterless wrapper so Disconnect can be used as a button listener.
    /// </summary>
    public void DisconnectFromServer()
    {
        Disconnect();
    }

    /// <summary>
    /// Authenticates through the "public" connection with fbkey as userId. The auth value comes
    /// from Create applied to fbkey and a secret. On success it joins the lobby, loads the client
    /// database and resets the connection flags. Either failure callback shows "Server down .."
    /// unless the menu's hidedobject is active, and always hides the connecting page.
    /// </summary>
    void LobbyConnectTest()
    {
        // The connecting page stays up until one of the success or error callbacks hides it.
        Singleton<Displayer>.Instance.Display(typeof(ConnectingPage));
        PlayerIO.Authenticate(gtpgameid, "public",
            new Dictionary<string, string>{
                { "userId", fbkey },
                {"auth", Create (fbkey, "YOUR_AUTH_SECRET")}
            }, null, delegate (Client client)
            {
                infomsg = "Successfully connected to Player.IO";

                // When testing locally, multiplayer traffic is redirected to localhost:8184. This
                // is done before the room join so the join uses that endpoint.
                if (IsTestingLocal)
                {
                    client.Multiplayer.DevelopmentServer = new ServerEndpoint("localhost", 8184);
                }


                // Joins the room with id "$service-room$" of type "Lobby", not listed as visible,
                // with no room data or join data.
                client.Multiplayer.CreateJoinRoom("$service-room$", "Lobby", false, null, null, delegate (Connection connection)
                {
                    infomsg = "Joined Room.";
                    islock = false;
                    gameplayrooms.Clear();
                    pioconnection = connection;
                    // The connection's hash code string is stored here and reused as
                    // currentconnectionid below.
                    pioconnectiondatas.Add(pioconnection.GetHashCode().ToString());
                    connections.Add(connection);
                    Singleton<Displayer>.Instance.Hide(typeof(ChipsProcessPage));
                    // Handlers are attached to the new connection only; handlers on earlier
                    // connections are not removed here.
                    pioconnection.OnMessage += handlemessage;
                    pioconnection.OnDisconnect += Disconnection;
                    joinedroom = true;
                    currentclient = client;
                    gameclient = client;
                    currentconnectionid = pioconnection.GetHashCode().ToString();

                    // The callback fills the menu header from the profile's playername, hammer and
                    // shoes. It then raises lobbyhandler, opens MenuPage only when no game is
                    // connected, and hides the login page.
                    LoadClientDB((message) =>
                    {
                        MenuPage lmenupage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(MenuPage)) as MenuPage;
                        lmenupage.SetPlayerNameChips(Singleton<PlayerProfile>.Instance.teenpattiserverplayer.playername,
                            Singleton<PlayerProfile>.Instance.teenpattiserverplayer.hammer, Singleton<PlayerProfile>.Instance.teenpattiserverplayer.shoes);



                        EventSender.SendEvent<string>(lobbyhandler, "CONNECT");
                        if (!isgameConnected)
                        {
                            Singleton<Displayer>.Instance.Display(typeof(MenuPage));
                        }
                        Singleton<Displayer>.Instance.Hide(typeof(LoginPage));
                    });




                    // These hides run right after LoadClientDB is started, without waiting for its
                    // callback.
                    Singleton<Displayer>.Instance.Hide(typeof(ConnectingPage));
                    Singleton<Displayer>.Instance.Hide(typeof(ChipsProcessPage));
                    Debug.Log("Menu Boot in loaddd ABCEEF 123 ");
                    MenuBootInLoad();
                    // Marks the lobby as connected with no game, leave or switch in progress.
                    // currentTime records the join moment from Time.time.
                    isreconnecting = false;
                    isRoomConnected = true;
                    isLobbyConnected = true;
                    currentTime = Time.time;
                    disconnected = false;
                    issimplelobbyconnect = false;
                    playingroomid.Clear();
                    isGameLeave = false;
                    isswitchleave = false;
                    showswitch = false;
                    isSwitchTable = false;
                    isSaved = false;
                }, delegate (PlayerIOError error)
                {
                    infomsg = error.ToString();
                    MenuPage lmenupage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(MenuPage)) as MenuPage;
                    if (!lmenupage.hidedobject.activeSelf)
                    {
                        Singleton<Displayer>.Instance.Display(typeof(PopupPanelPage));
                        PopupPanelPage ppp = Singleton<Displayer>.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
                        ppp.PassMessage("Server down ..");
                    }
                    Singleton<Displayer>.Instance.Hide(typeof(ConnectingPage));
                });
            }, delegate (PlayerIOError error)
            {
                infomsg = error.ToString();
                MenuPage lmenupage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(MenuPage)) as MenuPage;
                if (!lmenupage.hidedobject.activeSelf)
                {
                    Singleton<Displayer>.Instance.Display(typeof(PopupPanelPage));
                    PopupPanelPage ppp =
                        Singleton<Displayer>.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
                    ppp.PassMessage("Server down ..");
                    issimplelobbyconnect = false;
                }
                Singleton<Displayer>.Instance.Hide(typeof(ConnectingPage));
            });
    }

    /// <summary>
    /// Disconnects first, then shows the connecting page and creates a room for currentTablename
    /// with no callback.
    /// </summary>
    void ConnectRoomOperation()
    {
        Disconnect();
        Singleton<Displayer>.Instance.Display(typeof(ConnectingPage));
        CreateRoomByType(currentTablename, null);

    }

}
