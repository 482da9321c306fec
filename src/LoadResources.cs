/*
 * Runs the startup loading flow. It downloads a text block of offer and player settings once the
 * internet is available, and parses it into defaultvalues, the offer pages and the store. After
 * the loading bar fills, it decides whether the game may be entered and switches from LoadingPage
 * to LoginPage. Start begins DownloadData, looks up the LoadingPage a moment later and reads the
 * saved auto-login flag after one second. FixedUpdate re-runs DownloadData about once a second and
 * sends LoadingPage's progress delegate each step, so both the download branch and the finish
 * branch are reached through that polling. The isparsed and IsAllDownloaded flags keep parsing and
 * the final page switch to a single run each.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using System.Linq;


public class LoadResources : TargetBaseViewer<LoadResources>
{
    /// <summary>
    /// Holds the build's versioncode, which DownloadData compares with the downloaded version; a
    /// mismatch blocks game entry.
    /// </summary>
    [SerializeField]
    GameInfoAsset gameasset;

    public Sprite avatar;

    /// <summary>
    /// Set one second after Start from the saved AutoFb pref; when true, finishing the load calls
    /// the LoginPage's automatic Facebook login.
    /// </summary>
    public bool IsFbLoggedIn = false;

    public CanvasGroup cgroup;

    public List<Sprite> profiles;

    public Texture2D bigPicture;

    int LastNotificationId;

    /// <summary>
    /// Time.time of the last polled DownloadData call; FixedUpdate compares against it to space
    /// those calls more than one second apart.
    /// </summary>
    float time = 0;

    /// <summary>
    /// Replaced with a fresh DefaultValue in Start and filled by ParseDefaultValues; DownloadData
    /// reads maintenance, isTesting and versioncode from it to set isGameEntry.
    /// </summary>
    public DefaultValue defaultvalues;

    public string lobbytext;
    public string nolimit1000;
    public string nolimit200;
    public string Lnolimit50000;
    public string nolimit5000;
    public string nolimit500;
    public string nolimit5Cr;
    public string playnow200;
    public string playnow500;
    public string nolimit5L;
    public string vr500x;
    public string vr1000x;
    public string vr1Cr;
    public string vr25L;
    public string vr50L;

    /// <summary>
    /// Null until LoadingScreen runs; while it is null, DownloadData can only take its download
    /// branch and FixedUpdate sends no progress events.
    /// </summary>
    LoadingPage lpage;

    /// <summary>
    /// Latches once the finish branch of DownloadData has run, so the popups, page switch and
    /// auto-login happen once even though polling keeps calling it.
    /// </summary>
    bool IsAllDownloaded;

    /// <summary>
    /// Set at the very start of ParseDefaultValues, before any parsing, so later download
    /// callbacks, an early return or an exception all leave it set and the data is never parsed
    /// twice.
    /// </summary>
    bool isparsed;

    /// <summary>
    /// One entry per PushMessageTime item, rebuilt from scratch on each parse.
    /// </summary>
    public List<int> pushtimes = new List<int>();

    public string pushmsgtitle = string.Empty;

    // Start is called before the first frame update
    void Start()
    {
        // LoadingScreen runs after a short delay to look up the LoadingPage; DownloadData is also
        // called right away, and with lpage still null it can only start the download.
        Invoke("LoadingScreen", 0.05f);
        DownloadData();
        time = Time.time;
        defaultvalues = new DefaultValue();
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.runInBackground = true;

        // The auto-login flag is read one second later; DownloadData checks IsFbLoggedIn only when
        // the bar has filled.
        Invoke("GetAutoFbLogin", 1);
    }
    /// <summary>
    /// Stores the flag under AutoFb for later launches; it does not change IsFbLoggedIn, which is
    /// read only in GetAutoFbLogin.
    /// </summary>
    public void SetAutoFBLoggedIn(int isloggedin)
    {
        PlayerPrefs.SetInt("AutoFb", isloggedin);
    }
    void GetAutoFbLogin()
    {
        // Only a stored 1 counts as logged in; a missing key defaults to 0, and any other value,
        // such as 2, also gives false.
        IsFbLoggedIn = PlayerPrefs.GetInt("AutoFb", 0) == 1 ? true : false;
    }


    /// <summary>
    /// Inspector context-menu action that wipes every PlayerPrefs key, AutoFb included, so the next
    /// launch starts without auto-login.
    /// </summary>
    [ContextMenu("ClearPrefabs")]
    void ClearPrefabs()
    {
        PlayerPrefs.DeleteAll();
    }



    void Awake()
    {
    }

    void Toast()
    {
    }


    /// <summary>
    /// Notifications
    /// </summary>

    void LocalPushNotificationOperation()
    {
    }

    void SendNotification()
    {
    }

    void LoadLaunchNotification()
    {
    }

    void CanselLocal()
    {
    }


    void CancelAll()
    {
    }

    void HandleActionGCMPushReceived(string message, Dictionary<string, object> data)
    {
        foreach (var param in data)
        {

        }

    }

    void HandleActionGCMPushLaunched(string message, Dictionary<string, object> data)
    {
        foreach (var param in data)
        {

        }
    }

    private void FixedUpdate()
    {
        // Polling runs only while this viewer's hidedobject is active in the hierarchy, so it
        // follows the visibility of this viewer.
        if (hidedobject.activeInHierarchy)
        {
            // Throttles DownloadData to roughly once a second; with fixed steps of 0.02 s, the gap
            // first exceeds 1 s after about 51 steps.
            if (Time.time - time > 1f)
            {
                time = Time.time;
                DownloadData();
            }


            // Each fixed step while the LoadingPage is visible, its loadingaction delegate goes to
            // EventSender; that delegate includes LoadingAction, which advances currentptogress
            // toward the 520 that DownloadData waits for.
            if (lpage != null)
                if (lpage.hidedobject.activeSelf)
                {
                    EventSender.SendEvent(lpage.loadingaction);
                }
        }

    }


    void LoadingScreen()
    {
        // Runs before lpage is set, so this call can only start the download; the lookup after it
        // enables the finish branch on later polls.
        DownloadData();

        lpage = Displayer.Instance.GetTargetViewer(System.Type.GetType("LoadingPage")) as LoadingPage;
    }


    /// <summary>
    /// Parses the downloaded JSON once. Each InApp, InAppFlashSale and GlobalOffer entry becomes an
    /// InAppData that is routed to the matching page and registered with TeenPattiPlayerInApp. The
    /// MemberShip entry, the PlayerDefault block and the top-level keys then fill defaultvalues and
    /// TeenPattiServer.
    /// </summary>
    void ParseDefaultValues()
    {
        if (!isparsed)
        {

            isparsed = true;
           
            // The three offer pages are looked up before parsing, because each entry is handed to
            // one of them as soon as it is read.
            InAppPage iapage = Displayer.Instance.GetTargetViewer(System.Type.GetType("InAppPage")) as InAppPage;
            GlobalInAppPage giapage = Displayer.Instance.GetTargetViewer(System.Type.GetType("GlobalInAppPage")) as GlobalInAppPage;
            FlashInApp flashinapp = Displayer.Instance.GetTargetViewer(System.Type.GetType("FlashInApp")) as FlashInApp;
            JSONObject json = new JSONObject(Singleton<LoadAssets>.Instance.inappdata);
            // Any text containing HEAD stops the parse here, and since isparsed is already set, no
            // later download is parsed.
            if (json.ToString().Contains("HEAD"))
            {
                return;
            }
            JSONObject player = json.GetField("PlayerDefault");

            defaultvalues.inapps = new List<InAppData>();
            defaultvalues.globaloffers = new List<InAppData>();

            JSONObject inapp = json.GetField("InApp");
            JSONObject globaloffer = json.GetField("GlobalOffer");
            JSONObject membership = json.GetField("MemberShip");
            JSONObject flashsale = json.GetField("InAppFlashSale");
            // For each entry, text fields use str, while offer keeps the JSONObject ToString form.
            // The Round amounts and Price are parsed from ToString, so a Price of 99 parses, but
            // 99.5 throws FormatException and ends the rest of the parse.
            for (int i = 0; i < inapp.Count; i++)
            {
                string inappid = inapp[i].GetField("id").str;
                string offer = inapp[i].GetField("offer").ToString();
                string winshoes = inapp[i].GetField("winshoesamount").str;
                string winchips = inapp[i].GetField("winchipsamount").str;
                string winhammer = inapp[i].GetField("winhammeramount").str;
                string inapptype = inapp[i].GetField("type").str;

                double roundshoesamount = double.Parse(inapp[i].GetField("RoundShoesAmount").ToString());
                double roundchipsamount = double.Parse(inapp[i].GetField("RoundChipsAmount").ToString());
                double roundhammeramount = double.Parse(inapp[i].GetField("RoundHammerAmount").ToString());
                int inappPrice = int.Parse(inapp[i].GetField("Price").ToString());

                InAppData data = new InAppData();

                data.inappid = inappid;
                data.offer = offer;
                data.winshoesamount = winshoes;
                data.winchipsamount = winchips;
                data.winhammeramount = winhammer;
                data.inapptype = inapptype;

                data.roundshoesamount = roundshoesamount;
                data.roundchipsamount = roundchipsamount;
                data.roundhammeramount = roundhammeramount;
                data.price = inappPrice;

                // Type chips or mambership goes to the chip list, and any other type goes to the
                // hammer list; both branches register the data with TeenPattiPlayerInApp.
                if (inapptype.Equals("chips") || inapptype.Equals("mambership"))
                {
                    iapage.AddChipObject(data);
                    TeenPattiPlayerInApp.instance.AddInAppDatas(data);
                }
                else
                {
                    iapage.AddHammerObject(data);
                    TeenPattiPlayerInApp.instance.AddInAppDatas(data);
                }

                defaultvalues.inapps.Add(data);
            }

            // Same mapping as the InApp loop, but entries go to FlashInApp and to
            // defaultvalues.flashinapps.
            for (int i = 0; i < flashsale.Count; i++)
            {
                string inappid = flashsale[i].GetField("id").str;
                string offer = flashsale[i].GetField("offer").ToString();
                string winshoes = flashsale[i].GetField("winshoesamount").str;
                string winchips = flashsale[i].GetField("winchipsamount").str;
                string winhammer = flashsale[i].GetField("winhammeramount").str;
                string inapptype = flashsale[i].GetField("type").str;

                double roundshoesamount = double.Parse(flashsale[i].GetField("RoundShoesAmount").ToString());
                double roundchipsamount = double.Parse(flashsale[i].GetField("RoundChipsAmount").ToString());
                double roundhammeramount = double.Parse(flashsale[i].GetField("RoundHammerAmount").ToString());

                int inappPrice = int.Parse(flashsale[i].GetField("Price").ToString());

                InAppData data = new InAppData();

                data.inappid = inappid;
                data.offer = offer;
                data.winshoesamount = winshoes;
                data.winchipsamount = winchips;
                data.winhammeramount = winhammer;
                data.inapptype = inapptype;

                data.roundshoesamount = roundshoesamount;
                data.roundchipsamount = roundchipsamount;
                data.roundhammeramount = roundhammeramount;
                data.price = inappPrice;

                if (inapptype.Equals("chips") || inapptype.Equals("mambership"))
                {
                    flashinapp.AddChipObject(data);
                    TeenPattiPlayerInApp.instance.AddInAppDatas(data);
                }
                else
                {
                    flashinapp.AddHammerObject(data);
                    TeenPattiPlayerInApp.instance.AddInAppDatas(data);
                }

                defaultvalues.flashinapps.Add(data);
            }


            // Same mapping again for GlobalOffer, feeding GlobalInAppPage and the globaloffers
            // list created above.
            for (int i = 0; i < globaloffer.Count; i++)
            {
                string inappid = globaloffer[i].GetField("id").str;
                string offer = globaloffer[i].GetField("offer").ToString();
                string winshoes = globaloffer[i].GetField("winshoesamount").str;
                string winchips = globaloffer[i].GetField("winchipsamount").str;
                string winhammer = globaloffer[i].GetField("winhammeramount").str;
                string inapptype = globaloffer[i].GetField("type").str;

                double roundshoesamount = double.Parse(globaloffer[i].GetField("RoundShoesAmount").ToString());
                double roundchipsamount = double.Parse(globaloffer[i].GetField("RoundChipsAmount").ToString());
                double roundhammeramount = double.Parse(globaloffer[i].GetField("RoundHammerAmount").ToString());

                int inappPrice = int.Parse(globaloffer[i].GetField("Price").ToString());

                InAppData data = new InAppData();

                data.inappid = inappid;
                data.offer = offer;
                data.winshoesamount = winshoes;
                data.winchipsamount = winchips;
                data.winhammeramount = winhammer;
                data.inapptype = inapptype;

                data.roundshoesamount = roundshoesamount;
                data.roundchipsamount = roundchipsamount;
                data.roundhammeramount = roundhammeramount;
                data.price = inappPrice;

                if (inapptype.Equals("chips") || inapptype.Equals("mambership"))
                {
                    giapage.AddChipObject(data);
                    TeenPattiPlayerInApp.instance.AddInAppDatas(data);
                }
                else
                {
                    giapage.AddHammerObject(data);
                    TeenPattiPlayerInApp.instance.AddInAppDatas(data);
                }

                defaultvalues.globaloffers.Add(data);
            }
      

            // MemberShip is a single object rather than an array; it is parsed the same way but
            // only registered with TeenPattiPlayerInApp, with no page entry.
            defaultvalues.membershipdata = new InAppData();

            defaultvalues.membershipdata.inappid = membership.GetField("id").str;
            defaultvalues.membershipdata.offer = membership.GetField("offer").ToString();
            defaultvalues.membershipdata.winshoesamount = membership.GetField("winshoesamount").str;
            defaultvalues.membershipdata.winchipsamount = membership.GetField("winchipsamount").str;
            defaultvalues.membershipdata.winhammeramount = membership.GetField("winhammeramount").str;
            defaultvalues.membershipdata.inapptype = membership.GetField("type").str;

            defaultvalues.membershipdata.roundshoesamount = double.Parse(membership.GetField("RoundShoesAmount").ToString());
            defaultvalues.membershipdata.roundchipsamount = double.Parse(membership.GetField("RoundChipsAmount").ToString());
            defaultvalues.membershipdata.roundhammeramount = double.Parse(membership.GetField("RoundHammerAmount").ToString());
            defaultvalues.membershipdata.price = int.Parse(membership.GetField("Price").ToString());


            TeenPattiPlayerInApp.instance.AddInAppDatas(defaultvalues.membershipdata);


            defaultvalues.videobonus = player.GetField("VideoBonus").str;
            defaultvalues.hundredbonus = player.GetField("HundredBonus").str;
            // Flags arrive as ints; only 1 means true, so 0 and 2 both give false. The same rule
            // applies to Testing, Flash, IsReward, IsFestival and NoLimitVideo.
            defaultvalues.isVariation = int.Parse(player.GetField("Variation").ToString()) == 1 ? true : false;

            string chips = player.GetField("Chips").str;
            string fbloginchips = player.GetField("FacebookLoginChips").str;
            int bonusgap = int.Parse(player.GetField("BonusTimeGap").ToString());

            string pn200 = player.GetField("PN200").str;
            string pn500 = player.GetField("PN500").str;
            string nl200 = player.GetField("NL200").str;
            string nl500 = player.GetField("NL500").str;

            int maintenance = int.Parse(player.GetField("Maintenance").ToString());
            bool istesting = int.Parse(player.GetField("Testing").ToString()) == 1 ? true : false;
            bool isflash = int.Parse(player.GetField("Flash").ToString()) == 1 ? true : false;
            string gameversion = player.GetField("version").str;
            int globalbuttonvalue = int.Parse( player.GetField("GlobalOffer").ToString());

            defaultvalues.chips = chips;
            defaultvalues.guestchips = player.GetField("GuestChips").str;
            defaultvalues.fbchips1 = player.GetField("FB1Chips").str;
            defaultvalues.fbchips2 = player.GetField("FB2Chips").str;
            defaultvalues.fbchips3 = player.GetField("FB3Chips").str;
            // Chip amounts stay as strings in defaultvalues but are parsed to decimal for
            // TeenPattiServer; a non-numeric string throws here.
            TeenPattiServer.instance.guestchips = decimal.Parse( defaultvalues.guestchips);
            TeenPattiServer.instance.fbchips1 = decimal.Parse(defaultvalues.fbchips1);
            TeenPattiServer.instance.fbchips2 = decimal.Parse(defaultvalues.fbchips2);
            TeenPattiServer.instance.fbchips3 = decimal.Parse(defaultvalues.fbchips3);
            defaultvalues.bonusgap = bonusgap;
            defaultvalues.fbloginchips = fbloginchips;

            defaultvalues.pn200 = pn200;
            defaultvalues.pn500 = pn500;
            defaultvalues.nl200 = nl200;
            defaultvalues.nl500 = nl500;
            defaultvalues.maintenance = maintenance;
            defaultvalues.isTesting = istesting;
            defaultvalues.isFlash = isflash;
            defaultvalues.versioncode = gameversion;
            defaultvalues.hammerlimit = int.Parse(player.GetField("Hammer").ToString());
            defaultvalues.perhammer = int.Parse(player.GetField("PerHammer").ToString());
            defaultvalues.shoes = int.Parse(player.GetField("Shoes").ToString());
            defaultvalues.pershoes = int.Parse(player.GetField("PerShoesChips").ToString());
            defaultvalues.threebonuschips = int.Parse(player.GetField("BonusThreeChips").ToString());
            defaultvalues.threebonushammer = int.Parse(player.GetField("BonusThreeHammer").ToString());
            defaultvalues.dailybonus = int.Parse(player.GetField("DailyBonus").ToString());
            defaultvalues.onecrhammer = int.Parse(player.GetField("OneCrHammer").ToString());
            defaultvalues.fivecrhammer = int.Parse(player.GetField("FiveCrHammmer").ToString());
            defaultvalues.twentyfivelakhhammer = int.Parse(player.GetField("TwentyFiveLakhHammer").ToString());
            defaultvalues.tenlakhhammer = int.Parse(player.GetField("TenLakhHammer").ToString());

            defaultvalues.twentyfivelakhshoes = int.Parse(player.GetField("TwentyFiveLakhShoes").ToString());
            defaultvalues.onecrshoes = int.Parse(player.GetField("OneCrShoes").ToString());
            defaultvalues.fivecrshoes = int.Parse(player.GetField("FiveCrShoes").ToString());

            //FortuneWheel
            defaultvalues.fortunewheelhammer = int.Parse(player.GetField("fortunewheelhammer").ToString());
            defaultvalues.fortunewheelchips = int.Parse(player.GetField("fortunewheelchips").ToString());
            defaultvalues.fortunewheelshoes = int.Parse(player.GetField("fortunewheelshoes").ToString());
            defaultvalues.fortunewheeldoublechips = int.Parse(player.GetField("fortunewheeldoublechips").ToString());

            defaultvalues.shoechips_shoe = int.Parse(player.GetField("fortunewheelshoechips_shoe").ToString());
            defaultvalues.shoechips_chips = int.Parse(player.GetField("fortunewheelshoechips_chips").ToString());
            defaultvalues.hammechips_hammer = int.Parse(player.GetField("fortunewheelhammerchips_hammer").ToString());
            defaultvalues.hammerchips_chips = int.Parse(player.GetField("fortunewheelhammerchips_chips").ToString());
            defaultvalues.hammershoes_hammer = int.Parse(player.GetField("fortunewheelhammershoes_hammer").ToString());
            defaultvalues.hammershoes_shoes = int.Parse(player.GetField("fortunewheelhammershoes_shoes").ToString());
            defaultvalues.hammershoeschips_hammer = int.Parse(player.GetField("fortunewheelshoehammerchips_hammer").ToString());
            defaultvalues.hammershoeschips_shoes = int.Parse(player.GetField("fortunewheelshoehammerchips_shoes").ToString());
            defaultvalues.hammershoeschips_chips = int.Parse(player.GetField("fortunewheelshoehammerchips_chips").ToString());
            defaultvalues.globalbuttonvalue = globalbuttonvalue;
            defaultvalues.flashtitle = player.GetField("FlashTitle").str;
            // The store is initialised only after every offer list and the membership entry have
            // been passed to AddInAppDatas.
            TeenPattiPlayerInApp.instance.CallInitStore();

            pushmsgtitle = json.GetField("PushMessageTitle").str;

            // The list is replaced rather than appended to; for example, two PushMessageTime items
            // with Time 9 and 18 give [9, 18].
            pushtimes = new List<int>();
            JSONObject timeobj = json.GetField("PushMessageTime");
            for (int i = 0; i < timeobj.Count; i++)
            {
                pushtimes.Add(int.Parse(timeobj[i].GetField("Time").ToString()));
            }

            defaultvalues.xpcchips = json.GetField("XPC").str;
            defaultvalues.membershipbonuspoup = int.Parse(json.GetField("MembershipPopup").ToString()); 

            defaultvalues.hundredbonuschips = json.GetField("HundredBonusChips").str;

            defaultvalues.currentRemoveDays = int.Parse( json.GetField("DeleteDays").ToString());

            defaultvalues.rewardday = int.Parse(json.GetField("RewardDay").ToString());
            defaultvalues.rewardmonth = int.Parse(json.GetField("RewardMonth").ToString());
            defaultvalues.rewardyear = int.Parse(json.GetField("RewardYear").ToString());
            defaultvalues.isRewardAvailable = int.Parse(json.GetField("IsReward").ToString()) == 1 ? true : false;
            defaultvalues.rewardamount = json.GetField("RewardAmount").str;

            defaultvalues.nonviplimit = json.GetField("nonviplimit").str;

            defaultvalues.isFestivalAvailable = int.Parse(json.GetField("IsFestival").ToString()) == 1 ? true : false;
            defaultvalues.festivalamount = json.GetField("FestivalAmount").str;

            // TeenPattiServer gets its own copies of DeleteDays here, and of RUNCOLOR and
            // NoLimitVideo below, alongside the values in defaultvalues.
            TeenPattiServer.instance.currentRemoveDays = defaultvalues.currentRemoveDays;

            defaultvalues.nolimitvideo = int.Parse(json.GetField("NoLimitVideo").ToString()) == 1 ? true : false;

            defaultvalues.festday = int.Parse(json.GetField("FestDay").ToString());
            defaultvalues.festmonth = int.Parse(json.GetField("FestMonth").ToString());
            defaultvalues.festyear = int.Parse(json.GetField("FestYear").ToString());

            TeenPattiServer.instance.TRIOPAIRID = json.GetField("RUNCOLOR").str;

            TeenPattiServer.instance.nolimitvideo =  defaultvalues.nolimitvideo;

            SendNotification();


        }

    }

    /// <summary>
    /// Called from Start, from LoadingScreen and about once a second from FixedUpdate. Once the
    /// data is in and lpage exists, it waits for the bar to reach 520 and then runs the finish
    /// steps once. Before that, while the internet is available, every call starts another download
    /// until one is accepted.
    /// </summary>
    private void DownloadData()
    { 
     
        if ( Singleton<LoadAssets>.Instance.IsInAppDownloaded && lpage!=null)
        {
            // 520 matches LoadingPage's cap, so this fires on the first poll after the bar fills;
            // because polls are about a second apart, the switch can trail the full bar by up to a
            // second.
            if (!IsAllDownloaded && lpage.currentptogress>= 520f)
            {
                IsAllDownloaded = true;


                // After an error page or a failed parse, defaultvalues fields such as versioncode
                // are unset; a missing versioncode counts as a version mismatch below.
                if (defaultvalues.maintenance == 1 && !defaultvalues.isTesting)
                {
                    // Maintenance 1 blocks entry with a popup unless isTesting is set.
                    defaultvalues.isGameEntry = false;
                    Displayer.Instance.Display(System.Type.GetType("PopupPanelPage"));
                    PopupPanelPage popup = Displayer.Instance.GetTargetViewer(System.Type.GetType("PopupPanelPage")) as PopupPanelPage;
                    popup.PassMessage("Under Maintenance`, pls try after sometime.");
                }

                // The version check decides the final isGameEntry. With matching versions, entry
                // is allowed only for maintenance 0 or testing, so maintenance 2 blocks entry
                // without any popup.
                if (!string.Equals(defaultvalues.versioncode, gameasset.versioncode))
                {
                    defaultvalues.isGameEntry = false;
                    Displayer.Instance.Display(System.Type.GetType("PopupPanelPage"));
                    PopupPanelPage popup = Displayer.Instance.GetTargetViewer(System.Type.GetType("PopupPanelPage")) as PopupPanelPage;
                    popup.PassMessage("Update version please...");
                }
                else
                {
                    if (defaultvalues.maintenance == 0)
                        defaultvalues.isGameEntry = true;
                    else
                        defaultvalues.isGameEntry = false;

                    if (defaultvalues.isTesting)
                        defaultvalues.isGameEntry = true;
                }

       
                // The LoadingPage is hidden and the LoginPage shown whatever isGameEntry ends up
                // as.
                Displayer.Instance.Hide(System.Type.GetType("LoadingPage"));
                Displayer.Instance.Display(System.Type.GetType("LoginPage"));

                // IsAllDownloaded is always true at this point, so only IsFbLoggedIn decides the
                // automatic Facebook login.
                if (IsAllDownloaded && IsFbLoggedIn)
                {
                    LoginPage loginpage = Displayer.Instance.GetTargetViewer(System.Type.GetType("LoginPage")) as LoginPage;
                    loginpage.FbLoginAuto();
                }

                        
                // Hides this viewer; FixedUpdate polls only while its hidedobject stays active in
                // the hierarchy.
                Hide();

                   
            }
           
        }
        else if(TeenPattiInternet.instance != null && TeenPattiInternet.instance.isinternetavailable && !Singleton<LoadAssets>.Instance.IsInAppDownloaded)
        {
            // Each poll without downloaded data starts a new coroutine, so several downloads may
            // be in flight at once; isparsed keeps ParseDefaultValues to a single run.
            StartCoroutine(TeenPattiUtils.DownloadDataText("https://r.playerio.com/r/<PLAYERIO_GAME_ID>/Levels/InApp.txt", delegate (string x)
            {
                // Empty text, or any text containing html, is dropped without setting
                // IsInAppDownloaded, so the next poll retries the download.
                if (string.IsNullOrEmpty(x))
                    return;

                if (x.Contains("html"))
                    return;

                // Marked as downloaded before parsing, so even when parsing returns early, the
                // finish branch in DownloadData still runs once the bar fills.
                Singleton<LoadAssets>.Instance.IsInAppDownloaded = true;

                Singleton<LoadAssets>.Instance.inappdata = x;
                ParseDefaultValues();

            }));

        }

    }


}
