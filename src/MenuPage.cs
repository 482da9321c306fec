using System.Collections;
using UnityEngine;
using UnityEngine.UI;
#if PlayerIOCS
using PlayerIOClient;
#endif
using System;
using Facebook.Unity;
using TMPro;

public class MenuPage : TargetBaseViewer<MenuPage>
{
    [SerializeField]
    Button playnowbtn, nolimittablebtn, vvipbtn, chipbankbtn;

    [SerializeField]
    Button variationbtn;

    [SerializeField]
    Button luckydrawbtn;

    [SerializeField]
    Button privatetablebtn;

    [SerializeField]
    Text playername;

    [SerializeField]
    TextMeshProUGUI playerchips;

    [SerializeField]
    TextMeshProUGUI hammers, shoes;

    [SerializeField]
    Image profilepic;

    public System.Action joingameplayaction = () => { };

    [SerializeField]
    Button settingbtn;

    [SerializeField]
    Button messagebtn;

    [SerializeField]
    Button ratebtn;

    [SerializeField]
    Button leaderboardbtn;

    [SerializeField]
    Button buychips, freechips;

    [SerializeField]
    Button bonusbtn;

    [SerializeField]
    Button privatetable;

    [SerializeField]
    Button unityadbtn;

    [SerializeField]
    TextMeshProUGUI bonuslabel;

    [SerializeField]
    Button bonusoffer;

    [SerializeField]
    Button globalofferbtn;

    public GameObject tableobject;

    public bool isOneTime = false;

    public bool isOneTimea = false;

    [SerializeField]
    Image vviplabel;

    bool isactivatefullmembership = false;

    bool isactivatehalfmembership = false;

    public bool isProcess = false;

    public int totalhour = 0;

    public DateTime datetime;

    bool isBonusSet = false;

    float bonusdttime = 0f;

    public bool isaltercon = false;

    [SerializeField]
    InputField referalinput;

    public string referalida = string.Empty;

    public string dbkey = string.Empty;

    [SerializeField]
    Button referalbtn;

    [SerializeField]
    Button referalclosebtn;

    public InputField referalid;

    [SerializeField]
    InputField referalname, referalchipsinput;

    [SerializeField]
    Button savebtn;

    [SerializeField]
    InputField referalverifyinput, referalverifychipsinput;

    [SerializeField]
    Button verifyinput;

    [SerializeField]
    Button recordbtn;

    [SerializeField]
    Button flashsalebtn;

    int savepanel;

    public GameObject referalpanelobject;

    public Sprite GetImageSprite
    {
        get
        {
            return profilepic.sprite;
        }
    }

    protected override void Awake()
    {
        playnowbtn.onClick.AddListener(PlayNowRoomJoin);
        nolimittablebtn.onClick.AddListener(NoLimitTableJoin);
        joingameplayaction += JoinGamePlayAction;
        nolimittablebtn.onClick.AddListener(NoLimitPopupOpen);
        variationbtn.onClick.AddListener(VariationPanelOperation);
        settingbtn.onClick.AddListener(SettingOperation);
        messagebtn.onClick.AddListener(MessageOperation);
        ratebtn.onClick.AddListener(RateOperation);
        leaderboardbtn.onClick.AddListener(LeaderboardOperation);
        freechips.onClick.AddListener(FreeChipsOperation);
        buychips.onClick.AddListener(BuyChipsOperation);
        bonusbtn.onClick.AddListener(BonusOperation);
        vvipbtn.onClick.AddListener(VVIPOperation);
        privatetablebtn.onClick.AddListener(PrivateTableOperation);
        luckydrawbtn.onClick.AddListener(LuckyDrawOperation);
        unityadbtn.onClick.AddListener(AdsOperation);
        chipbankbtn.onClick.AddListener(ChipsBankOperation);
        bonusoffer.onClick.AddListener(BonusOfferOperation);
        globalofferbtn.onClick.AddListener(GlobalOfferOperation);
        referalinput.onValueChanged.AddListener(ReferalInputOperation);
        referalbtn.onClick.AddListener(ReferalButtonOperation);
        referalclosebtn.onClick.AddListener(ReferalCloseOperation);
        recordbtn.onClick.AddListener(RecordOperation);
        savebtn.onClick.AddListener(SaveOperation);
        flashsalebtn.onClick.AddListener(FlashSaleOperationA);
    }

    void FlashSaleOperation()
    {
        if(!isOneTimea)
        {
            isOneTimea = true;
        Displayer.Instance.Display(Type.GetType("FlashInApp"));
        }
    }
    void FlashSaleOperationA()
    {
        Displayer.Instance.Display(Type.GetType("FlashInApp"));
    }

    void SaveOperation()
    {
        if (!string.IsNullOrEmpty(referalid.text) && !string.IsNullOrEmpty(referalchipsinput.text))
        {
#if PlayerIOCS
            TeenPattiServer.instance.SaveOtheruserDetails(dbkey, referalchipsinput.text, (x) => {
                if(x)
                {
                    Displayer.Instance.Display(new ErrorPopup.Popup("Successfully Saved ", () => {
                    }), null);
                }
            });
#endif
        }
    }

    public void SetpanelData(string id, string chips, string username,string refid)
    {
        referalid.text = id;
        dbkey = id;
        referalchipsinput.text = chips;
        referalname.text = username;
    }

    void RecordOperation()
    {
        if(!string.IsNullOrEmpty(referalid.text))
        {
        }
    }

    void ReferalCloseOperation()
    {
        referalpanelobject.SetActive(false);
    }

    void ReferalButtonOperation()
    {
        if (!string.IsNullOrEmpty(referalida))
        {
#if PlayerIOCS
            TeenPattiServer.instance.FindReferalCodeUser(referalida, (x) =>
            {
                if (x != null)
                {
                    dbkey = x.Key;
                    referalid.text = x.Key;
                    referalchipsinput.text = x.GetString("chips");
                    referalname.text = x.GetString("PlayerName");
                }
            });
#endif
        }
    }
    public void TakeRecord(string playerid, string playerchips, string _playername)
    {
        referalchipsinput.text = playerchips;
        referalname.text = _playername;
    }
    public void ResponseSaveDetailOperation(string id, string chips)
    {
        referalverifyinput.text = id;
        referalverifychipsinput.text = chips;
    }
    public void TakeVerifyDetail(string id, string chips)
    {
        referalverifyinput.text = id;
        referalverifychipsinput.text = chips;
    }
    void ReferalInputOperation(string playerid)
    {
        referalida = playerid;
    }
    public void DrawDetailWindow(string playerid)
    {
        referalid.text = playerid;
    }
    void GlobalOfferOperation()
    {
        Displayer.Instance.Display(Type.GetType("GlobalInAppPage"));
    }
    protected override void Show(MenuPage mpage)
    {
        base.Show(this);
        var load = Displayer.Instance.GetTargetViewer(Type.GetType("LoadResources")) as LoadResources;
        if (load.defaultvalues.globalbuttonvalue == 1)
        {
            bonusoffer.gameObject.SetActive(true);
        }
        else
        {
            bonusoffer.gameObject.SetActive(false);
        }
        if (!PlayerProfile.Instance.teenpattiserverplayer.isVVIP)
        {
            vviplabel.gameObject.SetActive(false);
            globalofferbtn.gameObject.SetActive(false);
        }
        if (PlayerProfile.Instance.teenpattiserverplayer.isVVIP)
        {
            vviplabel.gameObject.SetActive(true);
            globalofferbtn.gameObject.SetActive(true);
        }
        Invoke("MembershipCheck", 1f);
        if (PlayerProfile.Instance.playerdb != null && PlayerProfile.Instance.playerdb.chippouch != null)
        {
            playerchips.SetText(TeenPattiUtils.AddCommasOrConvertToLAndCr(PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value));
        }
        if(load.defaultvalues.isFlash)
        {
            FlashSaleOperation();
        }
        else
        {
            flashsalebtn.gameObject.SetActive(false);
        }
        Invoke("HideConnectingPage", 1f);
    }

    void HideConnectingPage()
    {
    }

    void MembershipCheck()
    {
        if (!isOneTime)
        {
            isOneTime = true;
            if (!PlayerProfile.Instance.teenpattiserverplayer.isBlocked)
            {
                if (PlayerProfile.Instance.teenpattiserverplayer.isMembership)
                {
                    if (hidedobject.activeSelf)
                    {
                        var load = Displayer.Instance.GetTargetViewer(Type.GetType("LoadResources")) as LoadResources;
                        if (load.defaultvalues.membershipbonuspoup == 1)
                        {
                            Displayer.Instance.Display(Type.GetType("MembershipPage"));
                        }
                    }
                    else
                    {
                        Displayer.Instance.Hide(Type.GetType("MembershipPage"));
                    }
                }
            }
        }
    }

    public void ActivateVVIPOffers()
    {
        isactivatefullmembership = true;
        vviplabel.gameObject.SetActive(true);
        globalofferbtn.gameObject.SetActive(true);
    }

    public void DeActivateVVIPOffers()
    {
        PlayerProfile.Instance.teenpattiserverplayer.isMembership = false;

        isactivatefullmembership = false;
        isactivatehalfmembership = false;
        vviplabel.gameObject.SetActive(false);
        globalofferbtn.gameObject.SetActive(false);
    }

    void BonusOfferOperation()
    {
        Displayer.Instance.Display(Type.GetType("GlobalInAppPage"));
    }

    void ChipsBankOperation()
    {
        Displayer.Instance.Display(Type.GetType("ComingSoonPage"));
    }

    public void SetDailyBonus(DateTime date)
    {
        if (!PlayerProfile.Instance.teenpattiserverplayer.isBlocked)
        {
            var gpcard = Displayer.Instance.GetTargetViewer(Type.GetType("GamePlayThreeCard")) as GamePlayThreeCard;
            if (!gpcard.hidedobject.activeSelf)
            {
#if PlayerIOCS
                StartCoroutine(WaitAndSendDailyBonus(date));
#endif
            }
        }
    }

#if PlayerIOCS
    IEnumerator WaitAndSendDailyBonus(DateTime date)
    {
        
        TeenPattiServer.instance.SendDailyBonusSet();
        var gpcard = Displayer.Instance.GetTargetViewer(Type.GetType("GamePlayThreeCard")) as GamePlayThreeCard;
        yield return new WaitForSeconds(2f);
        if (!isProcess)
        {
            isProcess = true;
            var soundpage = Displayer.Instance.GetTargetViewer(Type.GetType("SoundPage")) as SoundPage;
            EventSender.SendEvent(soundpage.playsoundbystate, "popup");
            var daysDifference = (DateTime.Now).Subtract(date);
            if (daysDifference.Days > 0)
            {
                if (!gpcard.hidedobject.activeSelf)
                {
                    Displayer.Instance.Display(Type.GetType("DailyRewardPage"));
                }
                if (!gpcard.hidedobject.activeSelf)
                {
                    TeenPattiServer.instance.SendDailyBonusPriceChips();
                }
                else
                {
                    Displayer.Instance.Hide(Type.GetType("DailyRewardPage"));
                }

            }
        }
    }
#endif
    public void MemberShipBalanceAdded()
    {
#if PlayerIOCS
        TeenPattiServer.instance.CreateTableRecord("Membershipbalance added current chips " + TeenPattiUtils.AddCommasOrConvertToLAndCr(PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value));
#endif
        Displayer.Instance.Hide(Type.GetType("ConnectingPage"));
        TeenPattiPlayerInApp.Response("MemberShipBalanceAdded");
    }

    public void GlobalOfferAdded()
    {
#if PlayerIOCS
        TeenPattiServer.instance.CreateTableRecord("Global Offer Added " + TeenPattiUtils.AddCommasOrConvertToLAndCr(PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value));
#endif
        Displayer.Instance.Display(Type.GetType("ConnectingPage"));
        TeenPattiPlayerInApp.Response("GlobalOfferAdded");
    }

    public void MemberShipOfferCutTake()
    {
        Displayer.Instance.Display(Type.GetType("ConnectingPage"));
    }

#if PlayerIOCS
    public void TakeLeaveOperation()
    {

    }
#endif
    void ActivityCallProcess()
    {
        
    }

    void AdsOperation()
    {
    }

    public void MemberShipCounterSet(int counterset)
    {
        var membership = Displayer.Instance.GetTargetViewer(Type.GetType("MembershipPage")) as MembershipPage;
        membership.SetCounterSet(counterset);
    }

    void LuckyDrawOperation()
    {
        Displayer.Instance.Display(Type.GetType("ComingSoonPage"));
    }

    void PrivateTableOperation()
    {
        tableobject.SetActive(true);
    }

    void SetBonus()
    {
        TimeSpan t = DateTime.Now - datetime;
        var daysDifference = (DateTime.Now).Subtract(datetime);
        TimeSpan bonusspan = new TimeSpan(03, 00, 00);
        var timeLeft = bonusspan - daysDifference;
        string output = string.Format("{0:00}:{1:00}:{2:00}", timeLeft.Hours, timeLeft.Minutes, timeLeft.Seconds);
        if(output.Contains("-"))
        {
            bonuslabel.SetText("COLLECT");
        }
        else
        {
            bonuslabel.SetText (output);
        }

        if(t.TotalHours >= 3)
        {
            bonusbtn.interactable = true;
        }
        else
        {
            bonusbtn.interactable = false;
        }
        if(output.Contains("-"))
        {
            bonusbtn.interactable = true;
        }
    }

    public void CheckNonVipMemberchipsLimit()
    {
        var load = Displayer.Instance.GetTargetViewer(Type.GetType("LoadResources")) as LoadResources;
        if(PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value > decimal.Parse(load.defaultvalues.nonviplimit))
        {
#if PlayerIOCS
            TeenPattiServer.instance.LimitNonVVIpMembers(decimal.Parse(load.defaultvalues.nonviplimit));
#endif
        }
    }

    public void SetBonusTime(DateTime date)
    {
        this.isBonusSet = true;
        datetime = new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second);
    }

    void LeaderboardOperation()
    {
        Displayer.Instance.Display(Type.GetType("LeaderboardPage"));
#if PlayerIOCS
        TeenPattiServer.instance.LoadLeaderboard((Displayer.Instance.GetTargetViewer(Type.GetType("LeaderboardPage")) as LeaderboardPage).ShowLeaderboard);
#endif
    }

    public void OpenReferalID()
    {
        Displayer.Instance.Display(Type.GetType("InvitePage"));
    }
    public void ShowBonusHourPage()
    {
        Displayer.Instance.Display(Type.GetType("BonusPage"));
    }

    void FreeChipsOperation()
    {
        var soundpage = Displayer.Instance.GetTargetViewer(Type.GetType("SoundPage")) as SoundPage;
        EventSender.SendEvent(soundpage.playsoundbystate, "button");
        if (PlayerProfile.Instance.teenpattiserverplayer.referalid == 0)
        {

        }
        else
        {
            Displayer.Instance.Display(Type.GetType("InvitePage"));
        }
    }

    public void ActivateVVIPLabel()
    {
        isactivatehalfmembership = true;
        vviplabel.gameObject.SetActive(true);
    }

    void BuyChipsOperation()
    {
        var soundpage = Displayer.Instance.GetTargetViewer(Type.GetType("SoundPage")) as SoundPage;
        EventSender.SendEvent(soundpage.playsoundbystate, "button");
        Displayer.Instance.Display(Type.GetType("InAppPage"));
    }
#if PlayerIOCS
    [ContextMenu("CheckTimeXR")]
    void CheckTime()
    {
        TeenPattiServer.instance.SaveThreeBonus((x) => {
            
        });
    }
#endif
    public void CallCutMembershipBuy()
    {
        Displayer.Instance.Display(Type.GetType("ConnectingPage"));
        Invoke("CutMembership", 0.1f);
    }

    void CutMembership()
    {
        Displayer.Instance.Hide(Type.GetType("ConnectingPage"));
        TeenPattiServer.instance.SendCutMembershipAmount();
    }

    void BonusOperation()
    {
        var soundpage = Displayer.Instance.GetTargetViewer(Type.GetType("SoundPage")) as SoundPage;
        EventSender.SendEvent(soundpage.playsoundbystate, "button");
        TeenPattiPlayerInApp.Purchase("HourBonus", "HourBonus", null);
        var menu = Displayer.Instance.GetTargetViewer(Type.GetType("MenuPage")) as MenuPage;
        if (menu.hidedobject.activeSelf)
        {
            menu.IsAlterConnection();
        }

    }

    public void CollectDailyBonus(string amount)
    {
    }

    void SettingOperation()
    {
        Displayer.Instance.Display(Type.GetType("SettingPage"));
        var soundpage = Displayer.Instance.GetTargetViewer(Type.GetType("SoundPage")) as SoundPage;
        EventSender.SendEvent(soundpage.playsoundbystate, "button");
    }

	void MessageOperation()
    {
        Displayer.Instance.Display(Type.GetType("ComingSoonPage"));
        var soundpage = Displayer.Instance.GetTargetViewer(Type.GetType("SoundPage")) as SoundPage;
        EventSender.SendEvent(soundpage.playsoundbystate, "button");
    }

    void RateOperation()
    {
        Displayer.Instance.Display(Type.GetType("RateusPage"));
        var soundpage = Displayer.Instance.GetTargetViewer(Type.GetType("SoundPage")) as SoundPage;
        EventSender.SendEvent(soundpage.playsoundbystate, "button");
    }

    public void Activatepanel(decimal chips, string msg)
    {
        var soundpage = Displayer.Instance.GetTargetViewer(Type.GetType("SoundPage")) as SoundPage;
        switch (msg)
        {
            case "NOLIMIT":
                break;
            case "VARIATIONPANEL":
                break;
        }
        EventSender.SendEvent(soundpage.playsoundbystate, "button");
    }
    
    void NoLimitPopupOpen()
    {
        var nolimit = Displayer.Instance.GetTargetViewer(Type.GetType("NoLimitPage")) as NoLimitPage;
        nolimit.ChipsOperation("" + PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value);
        Displayer.Instance.Display(Type.GetType("NoLimitPage"));
    }

    void VariationPanelOperation()
    {
        LoadResources load = Displayer.Instance.GetTargetViewer(Type.GetType("LoadResources")) as LoadResources;
        var variation = Displayer.Instance.GetTargetViewer(Type.GetType("VariationPanel")) as VariationPanel;
        variation.ChipsOperation("" + PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value);
        Displayer.Instance.Display(Type.GetType("VariationPanel"));
    }

    public void MembershipDataAdd()
    {
    }

    public void SetPlayerDetail(string playerid, string chips,string coin, string playername,string guestid, string guestname, string fbid, string fbname,int hammer, int shoes,string tableid,int avatarid, double refid)
    {
        PlayerProfile.Instance.playerdb.MinusCoin(PlayerProfile.Instance.playerdb.coinpouch.GetPouch.Value);
        PlayerProfile.Instance.playerdb.MinusChips(PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value);
        PlayerProfile.Instance.teenpattiserverplayer.chips = decimal.Parse(chips);
        PlayerProfile.Instance.playerdb.AddCoin(decimal.Parse(coin));
        PlayerProfile.Instance.playerdb.AddChips(decimal.Parse(chips));
        PlayerProfile.Instance.teenpattiserverplayer.playername = playername;
        PlayerProfile.Instance.teenpattiserverplayer.guestid = guestid;
        PlayerProfile.Instance.teenpattiserverplayer.guestname = guestname;
        PlayerProfile.Instance.teenpattiserverplayer.facebookid = fbid;
        PlayerProfile.Instance.teenpattiserverplayer.facebookname = fbname;
        PlayerProfile.Instance.teenpattiserverplayer.hammer = hammer;
        PlayerProfile.Instance.teenpattiserverplayer.shoes = shoes;
        PlayerProfile.Instance.teenpattiserverplayer.tableids = tableid;
        PlayerProfile.Instance.teenpattiserverplayer.avatarid = avatarid;
        PlayerProfile.Instance.teenpattiserverplayer.referalid = refid;
        if (PlayerProfile.Instance.teenpattitabledatas == null)
        {
            PlayerProfile.Instance.teenpattitabledatas = new TeenPattiPlayerTableDatas();
        }
        PlayerProfile.Instance.teenpattitabledatas.id = PlayerProfile.Instance.teenpattiserverplayer.uniqueid;
        PlayerProfile.Instance.teenpattitabledatas.tableid1 = PlayerProfile.Instance.teenpattiserverplayer.referalid + 1;
        PlayerProfile.Instance.teenpattitabledatas.tableid2 = PlayerProfile.Instance.teenpattiserverplayer.referalid + 2;
        PlayerProfile.Instance.teenpattitabledatas.tableid3 = PlayerProfile.Instance.teenpattiserverplayer.referalid + 3;
        PlayerProfile.Instance.teenpattitabledatas.tableid4 = PlayerProfile.Instance.teenpattiserverplayer.referalid + 4;
    }

    void PlayNowRoomJoin()
    {
        var soundpage = Displayer.Instance.GetTargetViewer(Type.GetType("SoundPage")) as SoundPage;
        EventSender.SendEvent(soundpage.playsoundbystate, "button");
        LoadResources load = Displayer.Instance.GetTargetViewer(Type.GetType("LoadResources")) as LoadResources;
        if (PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value >= 10000)
        {
#if PlayerIOCS
            TeenPattiServer.instance.ConnectGamePlayRoom(GAMETYPE.PN500,null);
#endif
        }
        else
        {
            Displayer.Instance.Display(Type.GetType("PopupPanelPage"));
            var popup = Displayer.Instance.GetTargetViewer(Type.GetType("PopupPanelPage")) as PopupPanelPage;
            popup.PassMessage("No Sufficient Chips....10000 ");
        }
    }

    public void IsAlterConnection()
    {
        isaltercon = true;
        Invoke("CheckConnectionFlag", 1F);
    }

    void CheckConnectionFlag()
    {
        if (isaltercon)
        {
#if PlayerIOCS
            TeenPattiServer.instance.DisconnectFromServer();
#endif
        }
    }

    public void SetVideoAdsPopup(int chipsvalue)
    {
        Displayer.Instance.Display(Type.GetType("VideoAdPopup"));
        var videoad = Displayer.Instance.GetTargetViewer(Type.GetType("VideoAdPopup")) as VideoAdPopup;
        videoad.PassMessageWithTitle("Awesome You've get free chips ", chipsvalue + string.Empty);
    }
    public void SetVideoAdsPopup(string chipsvalue)
    {
        Displayer.Instance.Display(Type.GetType("VideoAdPopup"));
        var videoad = Displayer.Instance.GetTargetViewer(Type.GetType("VideoAdPopup")) as VideoAdPopup;
        videoad.PassMessageWithTitle("Awesome You've get free chips ", chipsvalue + string.Empty);
    }

    void VVIPOperation()
    {
        var soundpage = Displayer.Instance.GetTargetViewer(Type.GetType("SoundPage")) as SoundPage;
        EventSender.SendEvent(soundpage.playsoundbystate, "button");
        LoadResources load = Displayer.Instance.GetTargetViewer(Type.GetType("LoadResources")) as LoadResources;
        if (PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value >= 100000000000)
        {
#if PlayerIOCS
            TeenPattiServer.instance.ConnectGamePlayRoom(GAMETYPE.VVIP, null);
#endif
        }
        else
        {
            Displayer.Instance.Display(Type.GetType("PopupPanelPage"));
            var popup = Displayer.Instance.GetTargetViewer(Type.GetType("PopupPanelPage")) as PopupPanelPage;
            popup.PassMessage("you must have atleast 10k Cr chips");
        }
    }

    void JoinGamePlayAction()
    {
        Displayer.Instance.Display(Type.GetType("GamePlayThreeCard"));
        Hide();
    }

    void NoLimitTableJoin()
    {
        var soundpage = Displayer.Instance.GetTargetViewer(Type.GetType("SoundPage")) as SoundPage;
        EventSender.SendEvent(soundpage.playsoundbystate, "button");
    }

    void FixedUpdate()
    {
        if (hidedobject.activeSelf)
        {
            if (isactivatehalfmembership)
            {
                if (!vviplabel.gameObject.activeSelf)
                {
                    vviplabel.gameObject.SetActive(true);
                }
            }
            if (isactivatefullmembership)
            {
                if (!globalofferbtn.gameObject.activeSelf)
                {
                    globalofferbtn.gameObject.SetActive(true);
                }
                if (!vviplabel.gameObject.activeSelf)
                {
                    vviplabel.gameObject.SetActive(true);
                }
            }
            if (isBonusSet && Time.time - bonusdttime > 1F)
            {
                SetBonus();
                bonusdttime = Time.time;
            }
            if (TeenPattiServer.instance.disconnected)
            {
            }
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Displayer.Instance.Display(new ErrorPopup.Popup("Do you want to quit ?", () => {
                    Application.Quit();
                }, () => {

                }), null);
            }
        }
    }

    public void SetPlayerNameChips(string username,int hammers,int shoes)
    {
        LoadResources load = Displayer.Instance.GetTargetViewer(Type.GetType("LoadResources")) as LoadResources;
        playername.text = username;
        this.hammers.SetText(hammers + string.Empty);
        this.shoes.SetText(shoes + string.Empty);
        playerchips.SetText(TeenPattiUtils.AddCommasOrConvertToLAndCr(PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value));
        if (FB.IsLoggedIn)
        {
            profilepic.sprite = PlayerProfile.Instance.playerdb.PlayerPic;
        }
        else
        {
            profilepic.sprite = load.avatar;
            if (PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value > 10000000000)
            {
                Displayer.Instance.Display(new ErrorPopup.Popup("Guest Login Limit with in 10K Cr chips only", () => {
#if PlayerIOCS
                    TeenPattiServer.instance.SaveOtheruserDetailsA("10000000000",null);
#endif
                    PlayerProfile.Instance.playerdb.MinusChips(PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value);
                    PlayerProfile.Instance.playerdb.AddChips(10000000000);
                  
                }),null);
#if PlayerIOCS
                TeenPattiServer.instance.SaveOtheruserDetailsA("10000000000",null);
#endif
                PlayerProfile.Instance.playerdb.MinusChips(PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value);
                PlayerProfile.Instance.playerdb.AddChips(10000000000);
                playerchips.SetText(TeenPattiUtils.AddCommasOrConvertToLAndCr(PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value));
            }
        }
    }
}
