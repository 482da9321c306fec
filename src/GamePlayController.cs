/*
 * Runs one device's side of a five-seat betting card game in Unity: room choice and stake limits,
 * dealing, turns, bets, folds, side shows and the payout. A hand goes StartingGame, then
 * DealerManagement (which also takes the boot), then GenerateCards and Distribute1Card, then turns
 * through CheckWhichPlayerTurnFunction, with payments passing through BlindOrChaalButtonClick and
 * MovementOfChipsInAllDevices; it ends in FindAndShowWinner or TimeToResetGame, then ShowWinner
 * and FinishingUpTheGame. Seats are table IDs 1 to 5, tied to player IDs by photonIDToTableIDDic
 * and tableIDToPhotonIDDic, while listOfTableIDS, playersCurrentlyPlaying and playersWhoHavePacked
 * decide who still acts. Index 0 of the per-seat UI arrays is treated as the local player, and
 * cardsList[tableID - 1] holds each table's face images. Most steps are chained with Invoke or
 * StartCoroutine by method name, so renaming one of those methods breaks the chain without a
 * compile error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SocialGate;
using UnityEngine;
using UnityEngine.UI;

public class GamePlayController : MonoBehaviour
{

	/// <summary>
	/// Set in Awake to the most recently awakened controller; members are also reached through it
	/// from inside this class, as in OnHammerButton.
	/// </summary>
	public static GamePlayController _instance;
	/// <summary>
	/// Index into playersCurrentlyPlaying, not a table ID. A start value of 5 is past the end for
	/// any table of up to five players, so the first DealerManagement wraps it to 0.
	/// </summary>
	public int dealerIndex = 5;
	
	public int currentChaalAmount = 10;
	private int timeCounter = 5;
	public string playeruserid;
	public GameObject[] dummyIds;
	public int totalIdleRound;
	public bool isbetgiven;
	public Text hammerbuttontext;

    private bool isPossibleToPlayGame;
	private int firstTurnCounter;
	
	public List<Sprite> allCards = new List<Sprite>();
	/// <summary>
	/// Zero-based seats (table ID minus one) of players who chose IN in the INOUT variation;
	/// StartingGame and ShowWinner clear it.
	/// </summary>
	private ArrayList InoutArrayList;
	public GameObject gameScenePanel;
    
    public GameObject levelSelectPanerl;

    public GameObject variationSelectionPopup;
    public GameObject variation_lbl;
    public GameObject PlayerChipsInfo;
    public GameObject PlayerTableCode;

    [HideInInspector]
    public string currentVariation=string.Empty;
    
    

    public GameObject mainCanvas;
	public GameObject loginPanel;
	public GameObject gameStartingMenu;
	public GameObject hostOrJoinRoomPanel;
	public GameObject gameOverPanel;
	public GameObject dialoguePopUp;
	public GameObject IAPPanel;
	public GameObject menuMenuPanel;
	public GameObject settingMenuPanel;
	public GameObject chattingPanel;
	public GameObject chips;
	public GameObject ChipsStock;
    public GameObject PotOfChips;
    public GameObject MsgPanel;
	public GameObject LoadingPanel;
	public GameObject WinnerCommon;
	public GameObject ShowToOthers;
	public GameObject pot;
	public GameObject userPlayedAmountGameObject;
	public GameObject SideShowButton;
	public GameObject HammerButton;
	public GameObject SideShowReceivePanel;
	public GameObject LightingPanel;
	public GameObject SideShowTimerSendPanel;
	public GameObject DownMenuSideShow;
	public GameObject SideShowAnimationPanel;
	public GameObject[] chattingBoxsArray;
    public GameObject[] othervariation_lbl;
    public GameObject[] downMenu;
	public GameObject[] timerCircle;
	public GameObject[] p1Cards;
	public GameObject[] p2Cards;
	public GameObject[] p3Cards;
	public GameObject[] p4Cards;
	public GameObject[] p5Cards;
	public GameObject[] moneyGameobjects;
	public GameObject[] playNameGameObjects;
	public GameObject[] profilePicGameObjects;
	public GameObject[] playerWinCards;
	public GameObject[] hammerObjects;
	public GameObject[] sideYesButtons;
	public GameObject[] sideNoButtons;
	public GameObject[] LastChaalObjcts;
	public GameObject[] playerCards;
	public GameObject[] dealerIcons;
	public GameObject[] playerCardsParent;
	public GameObject[] playerGamePropPackOrSeen;
	public GameObject[] chipsForStartingBet;
	public GameObject[] turnAnimationGameObjects;
	public GameObject[] PlayerGameObjects;
	public GameObject[] winnerGameObjects;
	public GameObject[] WinningParticle;
	public GameObject[] DarkOverlayForPack;
	/// <summary>
	/// Table ID (1 to 5) of the seat whose turn it is; 0 between hands. It changes only through
	/// increaseWhichPlayersTurn and the resets.
	/// </summary>
	public int whichPlayersTurn;
	public int myHammers;
	public int myTableCode;
	public int myTableID;
	public int totalPlayersInGame;
	public int joinedRoomType;
	public int whoseTurnIsItAnyway;

	public int GeneratedCode;

	public GameObject disconnectInternet;
	private bool isNetworkCheck;

	/// <summary>
	/// Single is the base stake. Double marks that OnIncreaseBetButton has doubled it this turn; on
	/// limit tables only OnDecreaseBetButton undoes that.
	/// </summary>
	private enum StakeType
	{
		Single = 0,
		Double = 1
	}

	private RandomMatchmaker randomMatchmakerInstance;
	public Transform chipsTargetPosition;
    public Transform gamePlayPanelObject;
    public Transform defaultCanvas;

	public bool isGameStarted;
	public bool amIInCurrentGame;

	public Text pottext;

	public Text maxChaalText;
	public Text maxPotText;
	public Text maxBlindText;
	public Text bootAmountText;
	public Text maxBlindPlaceholder;
	public Text currentChaalAmountAboutToThrow;
	public Text myTotalHammerTxt;
	public Text myTotalShoTxt;
	public Text myTotalMoneyTxt;
	public Text myReferalCodeTxt;
	public Text gamePlayTotalSho;
	public Text gamePlayTotalHammer;


	public Button seeMyCardsButton;

	public Text[] playerNames;
	public Text[] playerScores;
	public Image[] playerProfilePics;

	private int maxBlind;
    const string roomName = "Albastini";
    public string[] userNamesString;
	public string[] userIDs;
	public bool[] isSeatOccupied;

	GameObject ACard;
	public GameObject cardPrefab;
	public GameObject cardParent;
	public GameObject cardHolder;
	/// <summary>
	/// Start fills it with p1Cards to p5Cards, so cardsList[tableID - 1][position] is the face
	/// image for card position 0 to 2 of that table.
	/// </summary>
	public List<GameObject[]> cardsList;


	/// <summary>
	/// Deck indices picked by GenerateCards, one per playerCards entry and in the same order.
	/// </summary>
	public int[] masterCardsInt;
	public bool[] isPlayerPlaying;
	[SerializeField]
	private bool roundOver;

	public List<int> playersWhoHaveLeftTheGame;
	/// <summary>
	/// Player IDs in the current hand, kept unique and sorted by AddMyIDToCurrentGame. dealerIndex
	/// and turnindexa count positions in this list.
	/// </summary>
	public List<int> playersCurrentlyPlaying;
	/// <summary>
	/// Player IDs, not table IDs, that folded this hand; the live count is
	/// playersCurrentlyPlaying.Count minus this count.
	/// </summary>
	public List<int> playersWhoHavePacked;
	public List<int> playersInRoom;
	public List<int> photonIDOfPlayersWhoLeft;
	/// <summary>
	/// Occupied table IDs. The turn, deal and winner loops look up tableIDToPhotonIDDic for every
	/// listed table, so a listed ID with no mapping throws KeyNotFoundException.
	/// </summary>
	public List<int> listOfTableIDS;

	public GameSettings gameSettings;

	/// <summary>
	/// Fifty slots. Start fills 0 to 4 from XMLParser, and MovementOfChipsInAllDevices indexes it
	/// by player ID minus one.
	/// </summary>
	public long[] everyPlayersMoneyAmount;

	public long myMoney;
	public long startingBootAmount;
	/// <summary>
	/// Base stake, the blind amount. A seen player pays twice this, and UpdateStakeAmountText
	/// derives that figure into myStakeAmount.
	/// </summary>
	public long currentStakeAmount;
	public long myStakeAmount;
	public long turninitialamount;
	private long thisGameBootAmount;
	/// <summary>
	/// Running pot of this hand. startingBetShow sets it to players × boot, each payment adds to
	/// it, and FinishingUpTheGame zeroes it.
	/// </summary>
	private long thisGamePotAmount;

	public AudioSource SoundManageSource;
	public AudioClip clip_chipinpot, clip_winner, clip_blast, Shoes_Throw, Hammer_Throw, clip_pack, clip_turn, clip_slide, clip_sideReject, clip_sideAccept, clip_Tic, bonusSound;
	public Sprite CardBack;

	public int privateTableCode = 0;

	private StakeType currentStakeType;

	public bool hasMyNeighbourSeenHisCards;
	public bool hasSeenCards;
	public bool isSwitchedTable;
	private bool isCardsSeenByPlayer;
	private bool isCardsPackedByPlayer;
	private bool isCardDistributed;
	private bool isDealerSelected;

	public int myNeighboursTableID;
	public int myNeighboursTableIDSide;

	public SideShowAnimationScript _scp;

	public Text textLog, textRoom, textplayerJoined, txtbeforechips, txtafterchips, txtpackedPlyrs;

	private Slider sideShowTimerSliderSend;
	[HideInInspector]
	public bool isVariationGame;

    public Text test1log;
	public Text test2log;
	public Text test3log;

	public Text dealerlog;
	public Text turnlog;
	public Button loggerbtn;
	private bool islog;
	public GameObject panelObject;


	/// <summary>
	/// Player ID to table ID. tableIDToPhotonIDDic is its inverse; SyncPhotonIDTableID adds to both
	/// at the same time.
	/// </summary>
	public Dictionary<int, int> photonIDToTableIDDic;

	long minMoneyNeeded = 0;
    /// <summary>
    /// Player ID to its rank in the sorted playersInRoom, rebuilt by SortAndAddPlayersInDictionary.
    /// </summary>
    Dictionary<int, int> playersInRoomID_IndexDic;

    public List<int> listOfTableIDSCurrentGame;
    private bool isdealer;
    private int updateplayeridD;
    private int index;
    private int checkAtWhatPosToInstantiate;
    private int myPositionOnTable;
    private int totalCardsDistributed;
    private int countCheck;
    private int seatIndex;
    private int cardsDistributed;
    private float timeToWait;
    private int indexPlayerPlaying;
    /// <summary>
    /// Tables whose players looked at their cards. Heads-up, the show button is offered only when
    /// the side-show neighbour is in this list.
    /// </summary>
    public List<int> tableIDOfPlayersWhoHaveSeenCards;
    private float currTime;
    private float startTime;
    private bool startTimer;
    private int tTimesCalled;
    public bool isChaalClicked;
    public bool isPackClicked;
    private int blindCount;
    /// <summary>
    /// Base stake of the latest payment applied by MovementOfChipsInAllDevices. OnDecreaseBetButton
    /// on no-limit tables never goes below it.
    /// </summary>
    public long _stakeamountupdate;
    public GameObject TextObj;
    /// <summary>
    /// Displayed pot. It is brought in line with thisGamePotAmount after each animation, and
    /// AtOriginalPosition zeroes it.
    /// </summary>
    public long totalpotamount;
    private int chips_index;
    private int turnindexa;
    /// <summary>
    /// Fold guard shared by TellEveryOneThatIHavePacked and PackedAfterTimeOver.
    /// </summary>
    private bool packedCall;
    /// <summary>
    /// Remembers that the show button was offered this hand, so checkForSideShowAndHammerOption
    /// leaves it up. Both finishing methods clear it.
    /// </summary>
    public bool shouldShowShowButton;
    private int roundsPlayed;
    private bool turnOnTimerCheck;
    private int currentIndex;
    public string winnerCards;
    public bool IsAnimateorNot;
    public Gradient gradient;
    public float duration;
    private float t;
    public Dictionary<int, int> tableIDToPhotonIDDic;
    private int tTimesCalledWhichPlayersTurn;
    private int roomTypeSelected;
    private int sideShowOtherTableID;
    public Text bootShoeValue;
    public bool isGameOver;
    public bool hasSeeCards;
    private bool activateSideShowTimerSend;
    private bool activateSideShowTimerReceive;
    public Slider sideShowTimerSliderReceive;
    public bool is_animateshowboard;
    private bool isTicStart;
    public int gusetIndex = 1;
    private string updateid = string.Empty;
    private string previousroomname = string.Empty;
    private string updateplayerid = string.Empty;
    private int throwCardAtThisPlayer = 1;
    private string logStr = string.Empty;
    private string dealerlogmsg = string.Empty;
    /// <summary>
    /// chip_incre counts chips added to the pot stack, chips_index is the stack column, and
    /// Chips_ypos is the height of the last chip, growing by ydiff; see updateUI.
    /// </summary>
    private int chip_incre = 1;
    private float Chips_ypos = 35f;
    private float ydiff = 2f;
    /// <summary>
    /// True until the first turn of a hand has been placed from the dealer. ShowWinner sets it
    /// again, and so does StartingGame.
    /// </summary>
    private bool isFirstTurn = true;
    private string _turnlog = string.Empty;

    private void Awake ()
    {
		_instance = this;

		InoutArrayList = new ArrayList ();

		Screen.sleepTimeout = 0;
		
		// Keeps the display from dimming while the table is open; this second assignment is the
		// one that stays.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		SoundManageSource = GetComponent<AudioSource> ();

		// GetString returns an empty string for a missing key, which marks a first launch. The key
		// is written right after, so these defaults are applied only once.
		if (PlayerPrefs.GetString ("IsGameStartedFirstTime") == string.Empty || PlayerPrefs.GetString ("IsGameStartedFirstTime") == null) {
			PlayerPrefs.SetInt ("MyMoney", 40000000);
			PlayerPrefs.SetInt ("MyBoot", 10);
			PlayerPrefs.SetString ("IsGameStartedFirstTime", "false");
			PlayerPrefs.SetString ("IsSoundOn", "true");
			PlayerPrefs.SetString ("IsVibrationOn", "true");
			PlayerPrefs.SetInt ("MyTableCode", 10000);
		}

		everyPlayersMoneyAmount = new long[50];

		// The balance is read with GetInt, so the stored amount is limited to the int range even
		// though myMoney is a long.
		myMoney = PlayerPrefs.GetInt ("MyMoney");
		myHammers = PlayerPrefs.GetInt ("MyBoot");
		myTableCode = PlayerPrefs.GetInt ("MyTableCode", 10000);
		myTotalMoneyTxt.text = myMoney.ToString ();
        PlayerChipsInfo.GetComponent<Text>().text = myMoney.ToString();

        // Stakes start from the GameSettings boot; JoinARandomRoom later replaces both with the
        // room's minimum.
        startingBootAmount = gameSettings.startingBootAmountDefault;
		currentStakeAmount = startingBootAmount;
		myStakeAmount = startingBootAmount;

		maxBlind = gameSettings.maxBlindDefault;

        loggerbtn.onClick.AddListener (LoggerOperation);
    }

    /// <summary>
    /// Each press flips islog and shows or hides the debug panel that LogTextsA fills on every
    /// fixed step.
    /// </summary>
    private void LoggerOperation() {
		islog = !islog;
		if (islog) {
			panelObject.SetActive (true);
		} else {
			panelObject.SetActive (false);
		}

	}


	/// <summary>
	/// Unity runs this Start as a coroutine, so everything before the yield happens in the first
	/// frame. That part picks the first panel, allocates the lists and maps the rest of the class
	/// reads, and builds cardsList.
	/// </summary>
	IEnumerator Start ()
    {
		_scp = SideShowAnimationPanel.GetComponent<SideShowAnimationScript> ();

		sideShowTimerSliderSend = SideShowTimerSendPanel.GetComponent<Slider> ();

		playersInRoom = new List<int>();
		playersInRoomID_IndexDic = new Dictionary<int, int>();
        // Without a social login, a set ExitLobby flag goes straight to the menu and clears the
        // flag. Otherwise the login panel opens, unless a table switch is under way, in which case
        // neither panel changes.
        if (PlayerPrefs.GetString("FBLoggedIn") == null || PlayerPrefs.GetString("FBLoggedIn") == string.Empty)
        {
			if (PlayerPrefs.GetInt("ExitLobby", 0) == 1)
			{
				PlayerPrefs.SetInt("ExitLobby", 0);
				loginPanel.SetActive(false);
				gameStartingMenu.SetActive(true);
			}
            else
            {
				if (PlayerPrefs.GetInt("SwitchedTable", 0) != 1)
				{
					loginPanel.SetActive(true);
					gameStartingMenu.SetActive(false);
				}
			}
			

        }
        else
        {
            loginPanel.SetActive(false);
            gameStartingMenu.SetActive(true);


        }

        menuMenuPanel.SetActive(false);
        settingMenuPanel.SetActive(false);
        dialoguePopUp.SetActive(false);
        IAPPanel.SetActive(false);
        cardsList = new List<GameObject[]>();

        photonIDOfPlayersWhoLeft = new List<int>();

        listOfTableIDS = new List<int>();

        photonIDToTableIDDic = new Dictionary<int, int>();
		tableIDToPhotonIDDic = new Dictionary<int, int>();

        seeMyCardsButton = UIManager._instance.seeMyCardsButton.GetComponent<Button>();

        seeMyCardsButton.gameObject.SetActive(false);

        // This order makes list index 0 to 4 equal table ID minus one wherever cardsList is read.
        cardsList.Add(p1Cards);
        cardsList.Add(p2Cards);
        cardsList.Add(p3Cards);
        cardsList.Add(p4Cards);
        cardsList.Add(p5Cards);

        // After 0.2 s the first five entries of XMLParser.instance.lstClsPlayer seed the money
        // array; fewer than five entries throws ArgumentOutOfRangeException.
        yield return new WaitForSeconds(0.2f);

        for (int i = 0; i < 5; i++) {
			everyPlayersMoneyAmount [i] = XMLParser.instance.lstClsPlayer [i].chipsCount;
		}
    }

    /// <summary>
    /// Re-parents the pot under the gameplay panel without keeping its world position. ShowWinner
    /// moves it to defaultCanvas, and AtOriginalPosition brings it back.
    /// </summary>
    private void OnEnable()
    {
        PotOfChips.transform.SetParent(gamePlayPanelObject, false);
    }

    /// <summary>
    /// Copies the chip, shoe and hammer counts held by WebServiceData into the lobby and in-game
    /// labels, then hides the loading panel that the login methods showed.
    /// </summary>
    public void updateUserChips()
    {
        myTotalMoneyTxt.text = WebServiceData._webInstance.userJSON.userChips.ToString();
        myTotalShoTxt.text = WebServiceData._webInstance.userJSON.totalSho.ToString();
        myTotalHammerTxt.text = WebServiceData._webInstance.userJSON.totalHammer.ToString();
        gamePlayTotalSho.text = WebServiceData._webInstance.userJSON.totalSho.ToString();
        gamePlayTotalHammer.text = WebServiceData._webInstance.userJSON.totalHammer.ToString();

        string referalCodeString;

        // Left-pads the user ID with zeros to six digits: 42 gives 000042 and 12345 gives 012345.
        // IDs of 100000 or more are shown as they are.
        if (WebServiceData._webInstance.userJSON.userID >= 100000)
            referalCodeString = WebServiceData._webInstance.userJSON.userID.ToString();
        else if (WebServiceData._webInstance.userJSON.userID >= 10000)
            referalCodeString = "0" + WebServiceData._webInstance.userJSON.userID.ToString();
        else if (WebServiceData._webInstance.userJSON.userID >= 1000)
            referalCodeString = "00" + WebServiceData._webInstance.userJSON.userID.ToString();
        else if (WebServiceData._webInstance.userJSON.userID >= 100)
            referalCodeString = "000" + WebServiceData._webInstance.userJSON.userID.ToString();
        else if (WebServiceData._webInstance.userJSON.userID >= 10)
            referalCodeString = "0000" + WebServiceData._webInstance.userJSON.userID.ToString();
        else
            referalCodeString = "00000" + WebServiceData._webInstance.userJSON.userID.ToString();

        myReferalCodeTxt.text = referalCodeString;

        LoadingPanel.SetActive(false);
    }

    /// <summary>
    /// Side show and hammer need more than two players, so both buttons are hidden once two or
    /// fewer remain. The check runs only while the hammer button is shown.
    /// </summary>
    public void UpdatePlayerCounter(int counter)
    {
        totalPlayersInGame = counter;
        if(HammerButton.activeSelf && totalPlayersInGame <= 2)
        {
            SideShowButton.SetActive(false);
            HammerButton.SetActive(false);
        }
    }

    /// <summary>
    /// Enters the lobby as a guest. The daily reward panel opens when the reward interval is zero
    /// or the timer already reads Collect Bonus. As in every sound call here, the sound plays only
    /// when the IsSoundOn pref is the string true.
    /// </summary>
    public void PlayAsGuest()
    {
		PlayerPrefs.SetInt("isLeaveLobby", 0);
		LoadingPanel.SetActive(true);

        loginPanel.SetActive(false);
        gameStartingMenu.SetActive(true);

		if((gameSettings.rewardTimeHours <= 0 && gameSettings.rewardTimeMinutes <= 0 && gameSettings.rewardTimeSeconds <= 0 ) || DailyRewardTimer._instance.dailyRewardTimerText.text == "Collect Bonus")
		{
			UIManager._instance.DailyRewardPanel.SetActive(true);
			if(PlayerPrefs.GetString("IsSoundOn")=="true"){
				SoundManageSource.PlayOneShot (bonusSound);
			}
		}
        // Registers the guest with the profile name currently selected in UIManager.
        WebServiceData._webInstance.AddUser("guest", UIManager._instance.listOfNames[UIManager._instance.selectedProfileNameID]);
    }

    /// <summary>
    /// Same entry as PlayAsGuest for a social login with the given user name, but without the bonus
    /// sound.
    /// </summary>
    public void PlayAsFacebook(string username)
    {
		PlayerPrefs.SetInt("isLeaveLobby", 0);
		LoadingPanel.SetActive(true);
		loginPanel.SetActive(false);
        gameStartingMenu.SetActive(true);

		if ((gameSettings.rewardTimeHours <= 0 && gameSettings.rewardTimeMinutes <= 0 && gameSettings.rewardTimeSeconds <= 0) || DailyRewardTimer._instance.dailyRewardTimerText.text == "Collect Bonus")
		{
			UIManager._instance.DailyRewardPanel.SetActive(true);
		}
            WebServiceData._webInstance.AddFacebookUser("0", username);
    }

    public void OpenMenuMenu()
    {
        menuMenuPanel.SetActive(true);
    }

    public void CloseMenuMenu()
    {
        menuMenuPanel.SetActive(false);
    }

	public void WhatShouldBeMyTableID(int photonID)
    {
    }

    void AssignTableID(int ID, int myTableIdToAdd)
    {
    }

    /// <summary>
    /// Appends without the duplicate check, the sort and the dictionary entries that
    /// SyncPhotonIDTableID adds.
    /// </summary>
    public void AskIfOldIDExists(int IDOfNewPlayer)
    {
        listOfTableIDS.Add(IDOfNewPlayer);
    }

    /// <summary>
    /// Registers a table only once. A new tableID is added, the list is re-sorted and both
    /// dictionaries are filled, so they stay inverse maps. A known tableID is ignored even with a
    /// different photonID, and a known photonID with a new tableID makes Dictionary.Add throw
    /// ArgumentException.
    /// </summary>
    public void SyncPhotonIDTableID(int photonID, int tableID, int j, int count,int hisID)
    {
        MyDebug.Log("Photon IDS " + photonIDToTableIDDic.Count);

        if (!listOfTableIDS.Contains(tableID))
        {
            listOfTableIDS.Add(tableID);
            listOfTableIDS.Sort();

            photonIDToTableIDDic.Add(photonID, tableID);
            tableIDToPhotonIDDic.Add(tableID, photonID);
        }

        MyDebug.Log("Photon IDS XXXXXXXXXXXXXX  ");
    }

    private void TimeForEveryoneToShare()
    {
        if (PlayerPrefs.GetInt ("SwitchedTable", 0) == 1 && PlayerPrefs.GetString ("SwitchedPlyrName") != string.Empty) {
        } else {
            if (UIManager._instance.selectedProfileNameID == 0) {
                string name = "Guest " + gusetIndex;
                gusetIndex++;
            }
        }
    }

    public void SwitchRandomRoom()
	{
		MyDebug.Log ("SWITCH RANBDO TABLEEEEEEEEEEEEEEEEEEEEEEEE    ");
	}

    private void RejoinTable()
    {
    }

    /// <summary>
    /// Reloads the active scene, which rebuilds this controller and drops all hand state.
    /// </summary>
    void ReloadScene()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

	public void ResetGameObject()
	{
		for (int i = 0; i < PlayerGameObjects.Length; i++) {
			PlayerGameObjects [i].SetActive (false);
		}
	}

	/// <summary>
	/// Maps the room type to a minimum balance, which also becomes the boot and the starting stake.
	/// The player then joins through RandomMatchmaker, and the table limit labels are filled.
	/// </summary>
	public void JoinARandomRoom(int roomType)
	{

		if (LoadingPanel.activeSelf) {
			LoadingPanel.SetActive (false);
		}

        // Types 1 to 7 use fixed minimums. Types 8 to 12 take RandomMatchmaker's boot, and 8 to 11
        // also swap the chip counter for the table-code display. Type 13 is a 1,000 variation
        // table that starts on 999. Any other type keeps the minimum from the previous join.
        if (roomType == 1)
        {
            minMoneyNeeded = 1000;
        }
        else if (roomType == 2)
        {
            minMoneyNeeded = 10000;
        }
        else if (roomType == 3)
        {
            minMoneyNeeded = 1000000;
        }
        else if (roomType == 4)
        {
            minMoneyNeeded = 500000;
        }
        else if (roomType == 5)
        {
            minMoneyNeeded = 2500000;
        }
        else if (roomType == 6)
        {
            minMoneyNeeded = 10000000;
        }
        else if (roomType == 7)
        {
            minMoneyNeeded = 50000000;
        }
        else if (roomType == 8)
        {
	
			PlayerChipsInfo.transform.parent.gameObject.SetActive (false);
			PlayerTableCode.transform.parent.gameObject.SetActive (true);

            minMoneyNeeded = RandomMatchmaker._instance.bootAmount;
			currentStakeAmount = RandomMatchmaker._instance.bootAmount;

        }
        else if (roomType == 9)
        {
       
			PlayerChipsInfo.transform.parent.gameObject.SetActive (false);
			PlayerTableCode.transform.parent.gameObject.SetActive (true);

			minMoneyNeeded = RandomMatchmaker._instance.bootAmount;
			currentStakeAmount = RandomMatchmaker._instance.bootAmount;

        }
        else if (roomType == 10)
        {
			PlayerChipsInfo.transform.parent.gameObject.SetActive (false);
			PlayerTableCode.transform.parent.gameObject.SetActive (true);

			minMoneyNeeded = RandomMatchmaker._instance.bootAmount;
			currentStakeAmount = RandomMatchmaker._instance.bootAmount;

        }
        else if (roomType == 11)
        {
			PlayerChipsInfo.transform.parent.gameObject.SetActive (false);
			PlayerTableCode.transform.parent.gameObject.SetActive (true);

			minMoneyNeeded = RandomMatchmaker._instance.bootAmount;
			currentStakeAmount = RandomMatchmaker._instance.bootAmount;
										
		}
		else if (roomType == 12)
		{
			minMoneyNeeded = RandomMatchmaker._instance.bootAmount;
			currentStakeAmount = RandomMatchmaker._instance.bootAmount;

		}
        else if (roomType == 13)
        {
            minMoneyNeeded = 1000;
			isVariationGame = true;
			currentVariation = "999";
        }
        // Applied to every type, so for 8 to 12 the stake set above is written again with the same
        // value.
        startingBootAmount = minMoneyNeeded;
        currentStakeAmount = startingBootAmount;

        roomTypeSelected = roomType;

        MyDebug.Log("JoinARandomRoomOrCreate: ========>>>>>>>>>  "+roomType);

        // Room 7 compares against 50,000,000 directly, the value its branch set above, so both
        // branches admit the same balances.
        if (roomType == 7)
        {
            if (WebServiceData._webInstance.userJSON.userChips >= 50000000)
            {


                UIManager._instance.changeDetailsButton.SetActive(false);
                UIManager._instance.tableinfobutton.SetActive(true);

                joinedRoomType = roomType;
                RandomMatchmaker._instance.JoinARandomRoomOrCreate(roomType);
                gameStartingMenu.SetActive(false);
                mainCanvas.SetActive(true);
                XMLParser.instance.stopBGmusic();

                MyDebug.Log("U1");

                maxChaalText.text = (RandomMatchmaker._instance.maxChaal * 2).ToString();


                MyDebug.Log("U2");
                maxPotText.text = RandomMatchmaker._instance.maxPot.ToString();
                MyDebug.Log("U3");
                maxBlindText.text = RandomMatchmaker._instance.maxBlind.ToString();
                bootAmountText.text = RandomMatchmaker._instance.bootAmount.ToString();
                MyDebug.Log("U4");
                if ((roomType == 2 || roomType == 3) || (roomType == 4 || roomType == 5 || roomType == 6 || roomType == 7))
                {
                    maxChaalText.text = "No Limit";
                    maxPotText.text = "No Limit";
                }

                // Room 7 shows the VVIP minimum blind in place of the maximum blind.
                if (roomType == 7)
                {
                    maxBlindText.text = RandomMatchmaker._instance.minBlindForVVIPTable.ToString();
                    maxBlindPlaceholder.text = "Min Blind";
                }
                MyDebug.Log("U5");
                moneyGameobjects[0].GetComponent<Text>().text = convertToLacsAndCrores(everyPlayersMoneyAmount[0]);

                bootShoeValue.text = PlayerPrefs.GetInt("MyBoot").ToString();

                MyDebug.Log("U6");
                profilePicGameObjects[0].GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);

                isSeatOccupied[0] = true;
                isCardDistributed = true;

                // Re-parents each seat's three face images under that seat's card holder; IndexOf
                // on cardsList gives 0 to 4, the table ID minus one.
                foreach (GameObject[] objArr in cardsList)
                {
                    foreach (GameObject obj in objArr)
                    {
                        obj.transform.parent = playerCardsParent[cardsList.IndexOf(objArr)].transform;
                    }
                }
                MyDebug.Log("U7");
                // Turns on the offline panel check in Update only once a table has been joined.
                isNetworkCheck = true;
                Invoke("UpdateSitRoom", 2.0f);
            }
            else
            {
                MyDebug.Log("U8888");
                UIManager._instance.OpenNotEnoughMoneyPanel();
            }
        }
        else
        {
            if (WebServiceData._webInstance.userJSON.userChips >= minMoneyNeeded)
            {


                UIManager._instance.changeDetailsButton.SetActive(false);
                UIManager._instance.tableinfobutton.SetActive(true);

                joinedRoomType = roomType;
                RandomMatchmaker._instance.JoinARandomRoomOrCreate(roomType);
                gameStartingMenu.SetActive(false);
                mainCanvas.SetActive(true);
                XMLParser.instance.stopBGmusic();

                MyDebug.Log("U1");

                // The maximum chaal is shown doubled, which is the limit for a seen player. Types
                // 2 to 7 replace both texts with No Limit, and BlindOrChaalButtonClick,
                // UpdateStakeAmountText, OnIncreaseBetButton and chipsCounter test that exact text
                // to drop their caps.
                maxChaalText.text = (RandomMatchmaker._instance.maxChaal * 2).ToString();


                MyDebug.Log("U2");
                maxPotText.text = RandomMatchmaker._instance.maxPot.ToString();
                MyDebug.Log("U3");
                maxBlindText.text = RandomMatchmaker._instance.maxBlind.ToString();
                bootAmountText.text = RandomMatchmaker._instance.bootAmount.ToString();
                MyDebug.Log("U4");
                if ((roomType == 2 || roomType == 3) || (roomType == 4 || roomType == 5 || roomType == 6 || roomType == 7))
                {
                    maxChaalText.text = "No Limit";
                    maxPotText.text = "No Limit";
                }

                if (roomType == 7)
                {
                    maxBlindText.text = RandomMatchmaker._instance.minBlindForVVIPTable.ToString();
                    maxBlindPlaceholder.text = "Min Blind";
                }
                MyDebug.Log("U5");
                moneyGameobjects[0].GetComponent<Text>().text = convertToLacsAndCrores(everyPlayersMoneyAmount[0]);

                bootShoeValue.text = PlayerPrefs.GetInt("MyBoot").ToString();

                MyDebug.Log("U6");
                profilePicGameObjects[0].GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);

                // The local player is seat 0 of every per-seat array, so that seat is marked taken
                // at once.
                isSeatOccupied[0] = true;
                isCardDistributed = true;

                foreach (GameObject[] objArr in cardsList)
                {
                    foreach (GameObject obj in objArr)
                    {
                        obj.transform.parent = playerCardsParent[cardsList.IndexOf(objArr)].transform;
                    }
                }
                MyDebug.Log("U7");
                isNetworkCheck = true;
                Invoke("UpdateSitRoom", 2.0f);
            }
            else
            {
                MyDebug.Log("U8888");
                // With too few chips the table is not joined, and only the warning panel opens.
                UIManager._instance.OpenNotEnoughMoneyPanel();
            }

        }
    }

    void UpdateSitRoom()
    {
        MyDebug.Log("Update Room is Nullify ");
    }

	/// <summary>
	/// Adds a player ID once and keeps the list sorted, which SortAndAddPlayersInDictionary uses to
	/// assign ranks.
	/// </summary>
	public void AddMyIDToPlayersInRoom (int ID)
    {
        MyDebug.Log("add my id: " + ID);
        if (!playersInRoom.Contains(ID))
        {
            playersInRoom.Add(ID);
        }

		playersInRoom.Sort ();
    }

	/// <summary>
	/// Rebuilds the ID-to-rank map from the sorted list: IDs 7, 3 and 5 give 3→0, 5→1 and 7→2. A
	/// duplicate ID keeps its first rank, because ContainsKey stops the second Add.
	/// </summary>
	public void SortAndAddPlayersInDictionary()
    {
        playersInRoom.Sort();
        playersInRoomID_IndexDic = new Dictionary<int,int>();

        for (int i = 0; i < playersInRoom.Count; i++)
        {
            if (!playersInRoomID_IndexDic.ContainsKey(playersInRoom[i]))
            {
                playersInRoomID_IndexDic.Add(playersInRoom[i], i);
            }
        }
    }

	/// <summary>
	/// Finds the seats whose playernumber label equals each of the two numbers and flies the shoe
	/// animation from the first to the second for 1.5 s. A number that matches no label falls back
	/// to seat 0.
	/// </summary>
	IEnumerator throwBoot(int kisneMara, int kiskoMara)
	{
        totalIdleRound = 0;
		int id1 = 0, id2 = 0;
		for (int i = 0; i < 5; i++) {
			string seatNumber = PlayerGameObjects [i].transform.FindChild ("playernumber").GetComponent<Text> ().text;
			if (kisneMara.ToString ().Equals (seatNumber)) {
				id1 = i;
				break;
			}
		}
		for (int i = 0; i < 5; i++) {
			string seatNumber = PlayerGameObjects [i].transform.FindChild ("playernumber").GetComponent<Text> ().text;
			if (kiskoMara.ToString ().Equals (seatNumber)) {
				id2 = i;
				break;
			}
		}
		UIManager._instance.shoeAnimated.GetComponent<BootAnimationScript> ().destination = PlayerGameObjects [id2];
		UIManager._instance.shoeAnimated.GetComponent<BootAnimationScript> ().initialPosition = PlayerGameObjects [id1];
		UIManager._instance.shoeAnimated.SetActive (true);
		yield return new WaitForSeconds (1.5f);
		UIManager._instance.shoeAnimated.SetActive (false);
	}

	public void ShareYourBasicDataAmongAllUsers (int playerID, string FBUserID, string userName, long userMoney, bool isHisFBLoggedIn, int nameID, int profilePicID, string userId, string localid)
    {
        MyDebug.Log("NBame IDDDDDDDDDDDD   "+nameID);
    }

    /// <summary>
    /// Keeps playersCurrentlyPlaying unique and sorted, the order that dealerIndex and turnindexa
    /// count in.
    /// </summary>
    public void AddMyIDToCurrentGame(int playerID)
    {
        if (!playersCurrentlyPlaying.Contains(playerID))
        {
            playersCurrentlyPlaying.Add(playerID);
            playersCurrentlyPlaying.Sort();
        }
    }

    public void TellNewPlayerToAddHisID (int newPlayerID, int IDToAdd, bool OldIDExists)
    {
    }

    /// <summary>
    /// Starts a hand once at least two tables are occupied. With fewer, it re-invokes itself every
    /// second until a second table appears or a hand is marked started.
    /// </summary>
    public void StartingGame()
	{
		if (isGameStarted) return;
			isFirstTurn = true;
		UpdateStakeAmountText();
		InoutArrayList.Clear();
		if (listOfTableIDS.Count > 1 && !isGameStarted)
        {
			MyDebug.Log("list of table more thn 1");
            // Destroy takes effect only at the end of the frame, so looping over childCount by
            // index still reaches every old card.
            for (int i = 0; i < cardParent.transform.childCount; i++)
            {
                Destroy(cardParent.transform.GetChild(i).gameObject);
            }

			

            DarkOverlayForPack[0].SetActive(false);
            tableIDOfPlayersWhoHaveSeenCards.Clear();
            playersWhoHavePacked.Clear();
            indexPlayerPlaying = 0;
            totalCardsDistributed = 0;

			thisGameBootAmount = RandomMatchmaker._instance.bootAmount;
			PotOfChips.SetActive(true);
			isGameStarted = true;
            isGameOver = false;
            roundsPlayed = 0;
            amIInCurrentGame = true;
            whoseTurnIsItAnyway = 0;

			// Normal tables generate cards now and deal after 5 s. Variation tables wait for
			// variationEffectinAll, which does both 1 s after the pick.
			if (!isVariationGame) {
				GenerateCards ();
				Invoke ("Distribute1Card", 5.0f);
				Invoke ("SetTotalPlayersInGame", 5.0f);
			}
            UIManager._instance.winParticlesPanel.gameObject.SetActive(false);
			// The dealer is chosen 1 s in, and that call also takes the boot.
			Invoke ("DealerManagement", 1f);

            // Clears the auto-chaal and auto-blind toggles so a choice from the last hand does not
            // carry over.
            UIManager._instance.CheckchaalButton.transform.FindChild("Done").GetComponent<Toggle>().isOn = false;
            UIManager._instance.CheckblindButton.transform.FindChild("Done").GetComponent<Toggle>().isOn = false;

			isChaalClicked = false;
        }
        else
        {
           
            Invoke("StartingGame", 1.0f);
        }
	}

	/// <summary>
	/// Returns at most maxLength leading characters, or an empty string for null or empty input; it
	/// keeps the debug labels short.
	/// </summary>
	public string Truncate(string value, int maxLength)
	{
		if (string.IsNullOrEmpty(value)) return string.Empty;
		return value.Length <= maxLength ? value : value.Substring(0, maxLength); 
	}

	/// <summary>
	/// The boot is taken first, through the isbetgiven guard. The dealer index then wraps to 0 once
	/// it runs past the last player playing and moves one step for the next hand.
	/// </summary>
	void DealerManagement()
    {
		string dealiddata = string.Empty;
		TimeToGiveStartingBets();

		if (!isDealerSelected) {
			dealerlogmsg+="SENDD  \n";
			dealerlogmsg += "dealer "+dealerIndex+"  \n";
            // Example with three players and the starting value 5: 5 is past index 2, so entry 0
            // deals and dealerIndex then becomes 1. The next hand deals entry 1, then entry 2,
            // then it wraps.
            dealerIndex = dealerIndex <= playersCurrentlyPlaying.Count - 1 ? dealerIndex : 0;
			dealerlogmsg += "dealer ++ "+dealerIndex+" \n";

            MyDebug.Log ("dealer index: MMMMMMMMMMMM   6 "+ dealerIndex);

			dealiddata += " \n SEND " + dealerIndex;
			dealerlogmsg += " Send Dealer detail "+ dealerIndex + " ,playersCurrentlyPlaying [dealerIndex]"+playersCurrentlyPlaying[dealerIndex]+" \n";
			Invoke ("DealerIndexa", 0.5f);
			// Applied locally with the chosen index and that player's ID. DealerIndex sets
			// isDealerSelected, so later calls in the same hand skip this block until ShowWinner
			// clears it through makeDealerfalse. An empty playersCurrentlyPlaying throws here.
			DealerIndex (dealerIndex, playersCurrentlyPlaying [dealerIndex]);

                MyDebug.Log("Broadcast playersCurrentlyPlaying [dealerIndex] 7  " + playersCurrentlyPlaying[dealerIndex]);

                dealerIndex++;
        }
        MyDebug.Log("dealer index: " + dealerIndex);

		dealerlog.text = dealiddata;

		MyDebug.Log("players currently playing: "+ playersCurrentlyPlaying.Count);
    }

	void DealerIndexa(){
		MyDebug.Log("Dealer Indexes AAAAAAAAAAAAAAAAAAAA  XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX    ");
	}

	/// <summary>
	/// Marks a dealer as chosen and hides every dealer icon. The loop runs to
	/// PlayerGameObjects.Length, so dealerIcons must be at least that long.
	/// </summary>
	public void DealerID (string playerida)
    {
		isdealer = true;

		MyDebug.Log ("DEALER INDEXESSSSSSSSSSSSSSSSRPC SSSSSSSSSSSSSSSSSSSSSSSSSSSSSSS " + playerida);
		isDealerSelected = true;

        MyDebug.Log("Dealer Index Set    " + dealerIndex);

		for (int i = 0; i < PlayerGameObjects.Length; i++) {
			dealerIcons [i].SetActive (false);
		}

       
		Invoke ("UpdateDealerID", 1.0f);
    }

	void UpdateDealerID(){
    }

    /// <summary>
    /// Stores the dealer position, puts the next-turn position turnindexa one after it, and lights
    /// the dealer icon on the seat whose playerID label equals playerID.
    /// </summary>
    public void DealerIndex(int dealerIndex, int playerID)
    {
		dealerlogmsg += "DealerIndex \n";

        MyDebug.Log("DEALER INDEXESSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSS " +dealerIndex);

		isDealerSelected = true;
        this.dealerIndex = dealerIndex;
		turnindexa = this.dealerIndex + 1;

        // Example: with the dealer at position 2 of three players, 3 is past the last index, so
        // turnindexa wraps to 0.
        turnindexa = (turnindexa <= playersCurrentlyPlaying.Count - 1) ? turnindexa : 0;

        MyDebug.Log("Dealer Index Set    " + dealerIndex);

        updateplayeridD = playerID;
		dealerlogmsg += "Coming Dealer Index  Send Dealer detail\n";
		dealerlogmsg += " \n Coming " + dealerIndex + " , Player ID " + playerID+"\n";

		for (int i = 0; i < PlayerGameObjects.Length; i++)
		{
			if (PlayerGameObjects[i].transform.FindChild("playerID").GetComponent<Text>().text.Equals("" + playerID)) {
				dealerIcons [i].SetActive (true);
				MyDebug.Log("IIIIIIIIIIIIIIIIIIIIIIIIIIIII   XXXXXXXXXXXXX    " +i);
				if (isVariationGame)
                {
                    othervariation_lbl[i].SetActive(true);
                }
			} else {
				dealerIcons [i].SetActive (false);
			}
		}

		// In a variation game the dealer picks the variation. When the dealer is the local seat 0,
		// the selection popup and its timer open, and the pot stays hidden until
		// variationSelected.
		if (isVariationGame)
        {
			if (PlayerGameObjects [0].transform.FindChild ("playerID").GetComponent<Text> ().text.Equals ("" + playerID))
            {
				variationSelectionPopup.SetActive(true);
                variationSelectionPopup.GetComponent<VariationScript>().startVariationTimer();
                othervariation_lbl[0].SetActive(false);
                PotOfChips.SetActive(false);
            }
		}
    }

    void RemoveMyDarkOverlay(int playerID)
    {
    }

    /// <summary>
    /// Counts the players who have not packed once the deal is under way. With nobody packed and
    /// exactly two players, the show button appears at once.
    /// </summary>
    void SetTotalPlayersInGame()
	{
		totalPlayersInGame = playersCurrentlyPlaying.Count - playersWhoHavePacked.Count;

        if (totalPlayersInGame - playersWhoHavePacked.Count == 2)
        {
            UIManager._instance.showButton.SetActive(true);
            shouldShowShowButton = true;
        }
    }

    /// <summary>
    /// Clears the started flag so the guard at the top of StartingGame lets a new hand begin.
    /// </summary>
    public void SetIsGameStartedAndStartGame()
    {
		isGameStarted = false;
		StartingGame();
    }

    public void StartNewRound()
    {
        Invoke("HideChipsAndOtherSteps", 2f);
    }

    void SetPlayerInGame(int playerID)
    {
    }

    /// <summary>
    /// Lights each LightingPanel child for 0.7 s in order, pauses 2 s and starts itself again by
    /// name, so StopCoroutine with the same name ends the loop.
    /// </summary>
    IEnumerator lighting()
    {
        foreach (Transform Childitem in LightingPanel.transform)
        {
            Childitem.gameObject.SetActive(true);
            yield return new WaitForSeconds(0.7f);
            Childitem.gameObject.SetActive(false);
        }
        yield return new WaitForSeconds(2);

        StartCoroutine("lighting");
    }

    IEnumerator lighting1()
    {
        foreach (Transform Childitem in LightingPanel.transform)
        {
            Childitem.gameObject.SetActive(true);
            yield return new WaitForSeconds(0.3f);
            Childitem.gameObject.SetActive(false);
        }
        StartCoroutine("lighting1");
        yield return new WaitForSeconds(1);
        StartCoroutine("lighting1");
    }
    /// <summary>
    /// Hides four named children of LightingPanel. FindChild returns null for a missing name, so
    /// each of these children must exist.
    /// </summary>
    void StopLighting()
    {
               LightingPanel.transform.FindChild("8").gameObject.SetActive(false);
                LightingPanel.transform.FindChild("9").gameObject.SetActive(false);
                LightingPanel.transform.FindChild("10").gameObject.SetActive(false);
                LightingPanel.transform.FindChild("11").gameObject.SetActive(false);
    }
    /// <summary>
    /// Adopts the reported started state. If no hand is running, it tries to start one; otherwise
    /// it marks the deal as done.
    /// </summary>
    void CheckIfGameIsBeingPlayed(bool isGameAlreadyStarted, int player_new_id)
            {
        isGameStarted = isGameAlreadyStarted; 

        if (!isGameAlreadyStarted)
        {
            StartingGame();
        }
        else
        {
            isCardDistributed = true;
        }

    }

    /// <summary>
    /// Hides the image of every face card of all five seats.
    /// </summary>
    void DisableAllCardsDetails()
    {
        foreach (GameObject obj in p1Cards)
        {
            obj.GetComponent<Image>().enabled = false;
        }

        foreach (GameObject obj in p2Cards)
        {
            obj.GetComponent<Image>().enabled = false;
        }

        foreach (GameObject obj in p3Cards)
        {
            obj.GetComponent<Image>().enabled = false;
        }

        foreach (GameObject obj in p4Cards)
        {
            obj.GetComponent<Image>().enabled = false;
        }

        foreach (GameObject obj in p5Cards)
        {
            obj.GetComponent<Image>().enabled = false;
        }
    }

    IEnumerator showAllCardsDetails(int player_new_id)
    {

        yield return new WaitForSeconds(5f);
    }

    public void StartSharingChatMessage(string message)
    {
        chattingPanel.SetActive(false);
    }

    void ShareChattingMessage(string message, int ID)
    {
        totalIdleRound = 0;
    }

    void StartHidingChattingMessage()
    {
    }

    void HideChattingMessage(int index, int ID)
    {
        chattingBoxsArray[index].gameObject.SetActive(false);
    }

    /// <summary>
    /// Deals the hand as card objects. Each pass moves to the next table that is listed and in the
    /// hand and creates one card tagged with that table ID and its position 0 to 2. startTimer is
    /// cleared at the top and nothing before the recursion sets it, so the call recurses and deals
    /// the whole hand at once.
    /// </summary>
    void Distribute1Card ()
    {
        startTimer = false;
        if( roundOver ) {
			return;
		}
			
		// With fewer than two tables the hand is dropped, the turn highlights are hidden and any
		// dealt cards are destroyed.
		if (listOfTableIDS.Count < 2) {
			isGameStarted = false;
			for (int i = 0; i < turnAnimationGameObjects.Length; i++) {
				turnAnimationGameObjects [i].SetActive (false);
			}
			foreach (Transform t in cardParent.transform) {
				Destroy (t.gameObject);
			}
		} else {
			timeToWait = 0f;

			// Each time the seat search wraps past 5, totalCardsDistributed grows by one, so it
			// equals the position of the card being dealt.
			increaseIndexPlayerPlaying ();

			if( totalCardsDistributed < 3 ) {
				logStr += "Instantiating card \n";
				ACard = GameObject.Instantiate (cardPrefab, transform.localPosition, transform.localRotation);
				ACard.transform.parent = cardParent.transform;
				ACard.transform.localPosition = cardHolder.transform.localPosition;
				// Cards start at the holder's position at 0.37 scale. CardProperties ties each
				// card to a table ID and a position, the keys that SeeMyCards, CallSeeMyCards and
				// ShowWinner use to pick its face image.
				ACard.transform.localScale = new Vector3 (0.37f, 0.37f, 1);

				ACard.GetComponent<CardProperties> ().whichPlayerHaveThisCard = indexPlayerPlaying;
				ACard.GetComponent<CardProperties> ().cardNumberPosition = totalCardsDistributed;
			} else {
				logStr += "totalcards greater than 3 \n";

			}

			// tTimesCalled bounds the recursion in increaseIndexPlayerPlaying. It is reset after
			// every card, so each seat search gets a fresh budget of 100 steps.
			tTimesCalled = 0;
			// Example with tables 1, 3 and 4 playing: nine cards go out, three per table. The next
			// pass wraps a third time and totalCardsDistributed becomes 3, so no card is made; the
			// deal is marked over and the see button appears.
			if (totalCardsDistributed > 2 && !roundOver) {
				roundOver = true;
				ActivateSeeButton ();
				return;
			}

			if (startTimer) {
				return;
			} else {
				Distribute1Card ();
			}
		}
    }

    /// <summary>
    /// Writes one line per entry, in the dictionary's enumeration order, into the given label after
    /// a prefix with the label's object name. A null dictionary leaves only the prefix.
    /// </summary>
    private void LogDictionary(Dictionary<int, int> dic,Text texta)
    {
		string temp = string.Empty;

		if (dic != null) {
			for(int i=0;i<dic.Count;i++) {

				KeyValuePair<int, int> kvp= dic.ElementAt( i );
				int key = kvp.Key;
				int value = kvp.Value;

				temp += "Index "+i+ " Keys "+key+" , Values "+value+"\n";

			}
		}

		texta.text ="texta  "+ texta.transform.name+ "  ==  "+temp;
       
    }

    /// <summary>
    /// Refreshes the three map dumps and the dealer and turn logs on every fixed step. The dealer's
    /// player shows as -1 when dealerIndex falls outside playersCurrentlyPlaying, and only the
    /// first 300 and 400 characters of the logs appear.
    /// </summary>
    void LogTextsA()
    {

        LogDictionary(tableIDToPhotonIDDic, test1log);
        LogDictionary(playersInRoomID_IndexDic, test2log);
        LogDictionary(photonIDToTableIDDic, test3log);
		int cplayerid = -1;

		int ictable = 0;

		if (playersCurrentlyPlaying != null && dealerIndex < playersCurrentlyPlaying.Count) {
			cplayerid = playersCurrentlyPlaying [dealerIndex];
		}

		if (listOfTableIDS != null) {
			ictable = listOfTableIDS.Count;
		}

		dealerlog.text = Truncate (dealerlogmsg, 300) + "Current Index " + dealerIndex + "currentPlaying" 
			+ cplayerid+" listOfTableIDS  pcount "+ictable;
		turnlog.text = Truncate (_turnlog,400) + "Which Player "+whichPlayersTurn+ "currentPlaying"+cplayerid+" Turn Indexa "+turnindexa;
    }

    /// <summary>
    /// Besides the log refresh, it waits timeToWait seconds of fixed steps while startTimer is set
    /// and then deals the next card. The timer is reset before the deal, so a deal that restarts it
    /// counts from zero.
    /// </summary>
    void FixedUpdate()
   {
        LogTextsA();

        if( startTimer )
    	{
    		currTime += Time.deltaTime;

    		if( currTime >= timeToWait )
    		{
    			currTime = 0.0f;
    			startTimer = false;
    			Distribute1Card ();
    		}
    	}
    	
    }

    /// <summary>
    /// Moves indexPlayerPlaying to the next table ID from 1 to 5 that is listed and whose player is
    /// in the hand, recursing past empty or idle tables. Past 5 it wraps and adds one to
    /// totalCardsDistributed. After 100 calls without a reset it stops moving, which ends the
    /// search when no table qualifies.
    /// </summary>
    void increaseIndexPlayerPlaying()
    {
        MyDebug.Log("indexplayerplaying: " + indexPlayerPlaying);
		tTimesCalled++;
		if(tTimesCalled > 100) {
			return;
		}
    	indexPlayerPlaying++;
		// Table IDs start at 1, so the 0 left by a wrap goes straight to 1.
		if (indexPlayerPlaying < 1) {
			indexPlayerPlaying = 1;
		}

    	if( indexPlayerPlaying > 5 ) {
			logStr += "Index more than 5. resetting to 0 \n";

			cardsDistributed = 0;
			totalCardsDistributed++;
    		indexPlayerPlaying = 0;
			increaseIndexPlayerPlaying ();
    	}
    	else
    	{
			if( !listOfTableIDS.Contains( indexPlayerPlaying ) ) {
				logStr += "Table: " + indexPlayerPlaying + " is empty\n";

				increaseIndexPlayerPlaying();
				return;
			}
			// Only listed tables reach this lookup, and each needs an entry in
			// tableIDToPhotonIDDic or the lookup throws.
			if ( !playersCurrentlyPlaying.Contains( tableIDToPhotonIDDic[ indexPlayerPlaying ] ) ) {
				logStr += "Table: " + indexPlayerPlaying + " is idle\n";

				increaseIndexPlayerPlaying();
				return;
			}
    	}
    }

    void ActivateSeeButton()
    {
        seeMyCardsButton.gameObject.SetActive(true);
    }

    /// <summary>
    /// Deals the next card as a coroutine after timeToWait seconds.
    /// </summary>
    IEnumerator WaitThenInstantiateAgain()
    {
        yield return new WaitForSeconds(timeToWait);

        Distribute1Card();
    }

    /// <summary>
    /// Draws distinct cards for every playerCards entry and writes each card's sprite, name, value
    /// and suit into it, with the deck index in masterCardsInt. Duplicates are avoided by redrawing
    /// until an unused index comes up, so the pool must hold at least playerCards.Length cards.
    /// masterCardsInt allows at most 15 entries.
    /// </summary>
    public void GenerateCards()
	{

		List<_CardData> cardDataList = new List<_CardData> ();
		List<int> tempList = new List<int> ();
		int count = 0;
		if (currentVariation.Equals ("FACEOFF")) {
			// FACEOFF draws only from this fixed list of 20 deck indices. tempList stores deck
			// indices here, so no deck card is dealt twice.
			int[] generateCardsNumberList = new int[20]{ 0, 9, 10, 11, 12, 13, 22, 23, 24, 25, 26, 35, 36, 37, 38, 39, 48, 49, 50, 51 };
			cardDataList = _testGenerateCards.instance.getListOfCards ();
			masterCardsInt = new int[15];
			for (int i = 0; i < playerCards.Length; i++) {
				count = UnityEngine.Random.Range (0, generateCardsNumberList.Length);
				while (tempList.Contains (generateCardsNumberList [count])) {
					count = UnityEngine.Random.Range (0, generateCardsNumberList.Length);
				}
				tempList.Add (generateCardsNumberList [count]);
				_CardData cardData = cardDataList [generateCardsNumberList [count]];
				playerCards [i].GetComponent<Image> ().sprite = cardData.cardImage;

				playerCards [i].GetComponent<CardInfo> ().name = cardData.name;
				playerCards [i].GetComponent<CardInfo> ().value = cardData.value;
				playerCards [i].GetComponent<CardInfo> ().currentSuit = cardData.cardSuit;

				masterCardsInt [i] = generateCardsNumberList [count];
				MyDebug.Log ("players card: " + playerCards [i].GetComponent<CardInfo> ().name);
			}
		} else {
			cardDataList = _testGenerateCards.instance.getListOfCards ();
			masterCardsInt = new int[15];
			for (int i = 0; i < playerCards.Length; i++) {
				// Random.Range with ints excludes the upper bound, so indices run from 0 to Count
				// - 1.
				count = UnityEngine.Random.Range (0, cardDataList.Count);
				while (tempList.Contains (count)) {
					count = UnityEngine.Random.Range (0, cardDataList.Count);
				}
				tempList.Add (count);

				playerCards [i].GetComponent<Image> ().sprite = cardDataList [count].cardImage;

				playerCards [i].GetComponent<CardInfo> ().name = cardDataList [count].name;
				playerCards [i].GetComponent<CardInfo> ().value = cardDataList [count].value;
				playerCards [i].GetComponent<CardInfo> ().currentSuit = cardDataList [count].cardSuit;

				masterCardsInt [i] = count;
			}
		}
    }

    private void TimeToGiveStartingBets()
    {
        GiveStartingBet();
    }

    /// <summary>
    /// Reveals only the local player's cards: each card tagged with myTableID takes the face image
    /// at its position from cardsList[myTableID - 1]. hasSeenCards is set before
    /// UpdateStakeAmountText, so the stake doubles at once, for example from a base of 100 to 200.
    /// </summary>
    public void SeeMyCards ()
    {
        totalIdleRound = 0;

        seeMyCardsButton.gameObject.SetActive (false);
        hasSeenCards = true;
        UpdateStakeAmountText ();
        foreach (Transform t in cardParent.transform)
        {
            if (t.GetComponent<CardProperties>().whichPlayerHaveThisCard == myTableID)
            {
                t.GetComponent<Image>().sprite = cardsList[myTableID - 1][t.GetComponent<CardProperties>().cardNumberPosition].GetComponent<Image>().sprite;
            }
        }
    }

    public void changeCardData (int i, int j, _CardData.Suits s, int value, string name)	
    {
    }

    /// <summary>
    /// value is 1-based into the deck list, so it must lie between 1 and the deck size. When a seat
    /// with playerId is found, playerCards[j] takes the new card, and every card object flagged
    /// isMyCard replays its reveal animation.
    /// </summary>
    void changeCardNow (int k, int j, _CardData.Suits s, int value, int playerId, string name)
    {
		List<_CardData> cardDataList = _testGenerateCards.instance.getListOfCards ();
		MyDebug.Log ("ID: " + playerId + ", CardDataCount: " + cardDataList.Count);
        MyDebug.Log("Orig1Card: " + playerCards[j].GetComponent<CardInfo>().name + ", changeCard: " + _testGenerateCards.instance.cardDataList[value - 1].name);

        for (int i = 0; i < PlayerGameObjects.Length; i++)
        {

            if (PlayerGameObjects[i].transform.FindChild("playerID").GetComponent<Text>().text.Equals("" + playerId))
            {
                playerCards[j].GetComponent<CardInfo>().name = cardDataList[value - 1].name;
                playerCards[j].GetComponent<Image>().sprite = cardDataList[value - 1].cardImage;
                playerCards[j].GetComponent<CardInfo>().value = value;
                playerCards[j].GetComponent<CardInfo>().currentSuit = s;

				foreach (Transform t in cardParent.transform) {
					if (t.GetComponent<CardProperties> ().isMyCard) {
						t.GetComponent<Animator> ().Play ("ReanimateAfterSeeMyCards");
					}
				}
            }
        }
    }


	/// <summary>
	/// Records the table of a player who looked and marks Seen on their seat (not seat 0) while
	/// they are still in the hand. It then re-evaluates side show, hammer and show, which depend on
	/// who has seen. playerID must be in photonIDToTableIDDic, and CardScript.players must hold at
	/// least five entries.
	/// </summary>
	void TellEveryOneThatIHaveSeenMyCards (int playerID)
    {
        tableIDOfPlayersWhoHaveSeenCards.Add(photonIDToTableIDDic[playerID]);

        for (int i = 0; i < 5; i++)
        {
            if (CardScript._instance.players[i] == playerID)
            {
                if (i > 0 && playersCurrentlyPlaying.Contains(playerID))
                {
                    playerGamePropPackOrSeen[i].SetActive(true);
                    playerGamePropPackOrSeen[i].transform.GetChild(0).GetComponent<Text>().text = "Seen";
                }
            }
        }
        checkForSideShowAndHammerOption();
    }

    void RotateCards(GameObject obj)
    {
    }

    /// <summary>
    /// Applies 15 deck indices to playerCards in order, the same layout GenerateCards writes to
    /// masterCardsInt, and puts the boot on the chip label. A shorter array throws
    /// IndexOutOfRangeException.
    /// </summary>
    void ShareGeneratedCardsData(int[] masterCardsIntTemp)
    {

        chips.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = convertToLacsAndCroresChaal(startingBootAmount);

        for (int i = 0; i < 15; i++)
        {

            _CardData cardData = _testGenerateCards.instance.getData(masterCardsIntTemp[i]);
            playerCards[i].GetComponent<Image>().sprite = cardData.cardImage;

            playerCards[i].GetComponent<CardInfo>().name = cardData.name;
            playerCards[i].GetComponent<CardInfo>().value = cardData.value;
            playerCards[i].GetComponent<CardInfo>().currentSuit = cardData.cardSuit;


        }
    }

    public void btnBlindClicked(Toggle tgPacked)
    {
        totalIdleRound = 0;

        isChaalClicked = false;
    }

    public void btnChaalClicked(Toggle tgPacked)
    {
        totalIdleRound = 0;
        isChaalClicked = true;
    }

    /// <summary>
    /// The pack toggle's own state becomes the pending pack choice; the chaal and blind buttons
    /// only set or clear isChaalClicked.
    /// </summary>
    public void btnPackClicked(Toggle tgPacked)
    {
        totalIdleRound = 0;
        isPackClicked = tgPacked.isOn;

    }

    /// <summary>
    /// Flips the toggle on every click.
    /// </summary>
    public void BlindOrChaalCheckClick(Transform Checked)
    {
        totalIdleRound = 0;

        if (Checked.GetComponent<Toggle>().isOn)
        {
            Checked.GetComponent<Toggle>().isOn = false;
        }
        else
        {
            Checked.GetComponent<Toggle>().isOn = true;
        }
    }

    /// <summary>
    /// Stores the auto-action choice per player ID in PlayerPrefs, 1 for on and -1 for off.
    /// Choosing auto-chaal always clears auto-pack, and CheckPackInAllDevices does the reverse.
    /// </summary>
    void CheckChaalInAllDevices(int playerID, bool isChecked)
    {
        PlayerPrefs.SetInt("AutoPack" + playerID, -1);

        isPackClicked = false;

        if (isChecked)
        {
            PlayerPrefs.SetInt("AutoChaal" + playerID, 1);
        }
        else
        {
            PlayerPrefs.SetInt("AutoChaal" + playerID, -1);
        }
    }

    void CheckPackInAllDevices(int playerID, bool isChecked)
    {

        PlayerPrefs.SetInt("AutoChaal" + playerID, -1);

        isChaalClicked = false;

        // Written as 1 first and then overwritten by the branch below, so the stored value follows
        // isChecked.
        PlayerPrefs.SetInt("AutoPack" + playerID, 1);
        isPackClicked = isChecked;

        if (isChecked)
        {
            PlayerPrefs.SetInt("AutoPack" + playerID, 1);
        }
        else
        {
            PlayerPrefs.SetInt("AutoPack" + playerID, -1);
        }
    }

    void OnDisable()
    {
    }

    /// <summary>
    /// Pays the local player's stake for a blind or a chaal. It caps the stake by the table limit,
    /// takes it from the chips held by WebServiceData and moves the chips into the pot.
    /// FlagForNextTurn decides whether the turn step is scheduled; OnHammerButton and
    /// OnSideShowButton pay with false.
    /// </summary>
    public void BlindOrChaalButtonClick(bool FlagForNextTurn)
    {
        totalIdleRound = 0;

        showNotMyTurnUI();

        SoundManageSource.Stop();

        // A blind is counted only while the blind button is shown.
        if (UIManager._instance.blindButton.activeSelf) {
			blindCount++;
		}

			// Caps apply only when the table shows a maximum chaal. BOOT multiplies the stake by
			// ten with no cap. Otherwise, at or above maxChaal, a seen stake is held to 2 ×
			// maxChaal and a blind one set to maxChaal: with maxChaal 1000, a seen 2400 becomes
			// 2000, a blind 1200 becomes 1000, and a seen 1500 stays.
			if (maxChaalText.text != "No Limit") {
				if (isVariationGame) {
					if (currentVariation.Equals ("BOOT")) {
						myStakeAmount *= 10;
					} else {
						if (myStakeAmount >= RandomMatchmaker._instance.maxChaal) {
							if (hasSeenCards) {
								if (myStakeAmount >= RandomMatchmaker._instance.maxChaal * 2) {
									myStakeAmount = RandomMatchmaker._instance.maxChaal * 2;
								}
							} else {
								myStakeAmount = RandomMatchmaker._instance.maxChaal;
							}
						}
					}
				} else {
					if (myStakeAmount >= RandomMatchmaker._instance.maxChaal) {
						if (hasSeenCards) {
							if (myStakeAmount >= RandomMatchmaker._instance.maxChaal * 2) {
								myStakeAmount = RandomMatchmaker._instance.maxChaal * 2;
							}
						} else {
							myStakeAmount = RandomMatchmaker._instance.maxChaal;
						}
					}
				}
			}

		// The stake is paid only when the chips cover it. The server copy is updated first, then
		// the move is applied with the base stake, the amount paid and the new balance. When the
		// chips are short, nothing is paid and the show button is hidden.
		if (WebServiceData._webInstance.userJSON.userChips >= myStakeAmount) {
			WebServiceData._webInstance.userJSON.userChips = WebServiceData._webInstance.userJSON.userChips - myStakeAmount;
			WebServiceData._webInstance.UpdateUserChips (WebServiceData._webInstance.userJSON.userChips, WebServiceData._webInstance.userJSON.totalHammer, WebServiceData._webInstance.userJSON.totalSho);
			MovementOfChipsInAllDevices (tableIDToPhotonIDDic [myTableID], currentStakeAmount, myStakeAmount, WebServiceData._webInstance.userJSON.userChips, hasSeenCards ? "Chaal" : "Blind", false);
		} else {
			UIManager._instance.DisableHideShowButton ();
		}


		myMoney = WebServiceData._webInstance.userJSON.userChips;

		txtbeforechips.text = "onChaal : "+WebServiceData._webInstance.userJSON.userChips.ToString();

		// Hides the show button when the balance can no longer cover one base stake.
		if (myMoney < currentStakeAmount) {
			UIManager._instance.DisableHideShowButton ();
		}

		if (FlagForNextTurn) {
			
			UnityEngine.Debug.Log ("Dealer Index ===>>>>>>>>  "+dealerIndex);
		Invoke("HideChipsAndOtherSteps", 2.2f);
		}

		// The bet buttons are disabled again 1 s later; showNotMyTurnUI already disabled them
		// once.
		Invoke("DisableChaalBlindButton_1", 1f);
    }

    /// <summary>
    /// IN choice in INOUT: the local table goes into InoutArrayList, and
    /// CheckWhichPlayerTurnFunction settles the hand when the turn comes back to a recorded seat.
    /// OUT is a plain pack.
    /// </summary>
    public void INButtonClick(bool FlagForNextTurn)
    {
		showNotMyTurnUI ();
		TellEveryOneThatIAmIn (tableIDToPhotonIDDic [myTableID]);

        SoundManageSource.Stop();

		if (FlagForNextTurn) {
			Invoke("HideChipsAndOtherSteps", 1.5f);
		}

		Invoke("DisableChaalBlindButton_1", 1f);
    }

    public void OUTButtonClick()
    {
		showNotMyTurnUI ();
		PackButtonClick ();
    }

    /// <summary>
    /// Stores the zero-based seat: table 3 is stored as 2, matching the whichPlayersTurn - 1 test.
    /// </summary>
    void TellEveryOneThatIAmIn(int playerID)
    {
		InoutArrayList.Add (photonIDToTableIDDic [playerID] - 1);
    }

    void DisableChaalBlindButton_1()
	{
		UIManager._instance.DisableChaalAndBlindButtons ();
	}


    /// <summary>
    /// Applies one payment. stakeAmount becomes the base stake for the next bettor, amountIPaid
    /// goes into the pot, and the paying seat's money label and the chip object are updated.
    /// </summary>
    void MovementOfChipsInAllDevices(int playerID, long stakeAmount, long amountIPaid, long playerChips, string chaaltext, bool isShowPressed)
    {
        
        MyDebug.Log("chips movement: " + playerID);

		_stakeamountupdate = stakeAmount;
		// The counter starts before the pot grows, so it shows the old total now and the new one
		// after 2 s.
		StartCoroutine( chipsCounter(thisGamePotAmount, thisGamePotAmount+amountIPaid));

        currentStakeAmount = stakeAmount;
        chips.SetActive(true);
        thisGamePotAmount += amountIPaid;

        chips.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = convertToLacsAndCroresChaal(amountIPaid);

        // CardScript.players[i] is the player at seat i, while the stored money is indexed by
        // player ID minus one, so playerID must be between 1 and 50. The chips start from the card
        // holder at that seat's playerPos.
        for (int i = 0; i < CardScript._instance.players.Count; i++)
        {

			if (CardScript._instance.players [i] == playerID) {
				long previousMoney = 0;

				previousMoney = everyPlayersMoneyAmount [playerID-1];


				previousMoney -= amountIPaid;

				moneyGameobjects [i].GetComponent<Text> ().text = AddCommasOrConvertToLAndCr (playerChips)+"";

				everyPlayersMoneyAmount [playerID-1] = previousMoney;
				chips.transform.localPosition =  playerCardsParent[CardScript._instance.playerPos[i] - 1].transform.GetChild(0).localPosition;
			}
        }
		if(PlayerPrefs.GetString("IsSoundOn")=="true"){
			SoundManageSource.PlayOneShot (clip_chipinpot);
		}
        XMLParser.instance.SavePlayerDetail();
    }

    /// <summary>
    /// Tween callback that sets both pot fields and the pot label to the tweened value.
    /// </summary>
    void tweenOnUpdateCallBack(int newValue)
    {
        totalpotamount = newValue;
        thisGamePotAmount = newValue;

        UIManager._instance.currentPotText.text = AddCommasOrConvertToLAndCr1(newValue);
    }

    /// <summary>
    /// After 2 s the chips return to the centre and the displayed pot catches up. If the pot cap
    /// applies and has been reached, every turn ring is reset and every dealt card is turned face
    /// up, each seat's cards taking their face images in child order.
    /// </summary>
    IEnumerator chipsCounter(long startAmount, long lastAmount)
    {
        pottext.text = AddCommasOrConvertToLAndCr1(totalpotamount);
        yield return new WaitForSeconds(2f);

        chips.transform.localPosition = Vector3.zero;

        _instance.totalpotamount = thisGamePotAmount;

            if (maxPotText.text != "No Limit")
            {
                if (thisGamePotAmount >= RandomMatchmaker._instance.maxPot)
                {
                    for (int i = 0; i < timerCircle.Length; i++)
                    {
                        timerCircle[i].SetActive(false);
						timerCircle [i].GetComponent<Image> ().fillAmount = 0f;
						timerCircle [i].GetComponent<Image> ().color = new Color (0f, 1f, 0f, 0.5f);
                    }
                    for (int i = 1; i <= 5; i++)
                    {
                        int count = 0;
                        foreach (Transform t in cardParent.transform)
                        {
                            if (t.GetComponent<CardProperties>().whichPlayerHaveThisCard == i)
                            {
                                t.GetComponent<Image>().sprite = cardsList[i - 1][count].GetComponent<Image>().sprite;
                                count++;
                            }
                        }
                    }
                }
            }
    }


				/// <summary>
				/// Adds one chip image to the pot stack. Each chip sits 2 higher, starting at 37,
				/// and every twentieth starts a new column 25 to the right at 37 again. Example:
				/// chip 19 sits at 73 in column 0, chip 20 at 37 in column 1, and chip 21 at 39.
				/// FinishingUpTheGame removes chips by their updatedChips_ name and resets the
				/// counters.
				/// </summary>
				void updateUI ()
				{
					MyDebug.Log (" update UI ==> " + chips.GetComponent<RectTransform> ().anchoredPosition);
					chips.transform.localPosition = Vector3.zero;
					totalpotamount = thisGamePotAmount;
					UIManager._instance.currentPotText.text = AddCommasOrConvertToLAndCr (thisGamePotAmount);

					GameObject go = GameObject.Instantiate(ChipsStock);
					go.transform.SetParent (PotOfChips.transform);
					go.name = "updatedChips_" + chip_incre;
					Vector2 ypos = ChipsStock.GetComponent<RectTransform> ().anchoredPosition;

					Chips_ypos = Chips_ypos + ydiff;
					if (chip_incre%20==0) {
						chips_index++;
						Chips_ypos = 35 + ydiff;
					}
					go.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (ypos.x + chips_index * 25, Chips_ypos);

					chip_incre++;
				}

	void HideChipsAndOtherSteps()
	{
	}

    /// <summary>
    /// Advances the next-turn position in playersCurrentlyPlaying, wrapping to 0 after the last
    /// entry.
    /// </summary>
    void NextHideChipsAndOtherSteps()
	{
		turnindexa ++;
		turnindexa = (turnindexa <= playersCurrentlyPlaying.Count - 1) ? turnindexa : 0;
	}

    /// <summary>
    /// Takes the boot from the local chips once per hand. isbetgiven stays set until ShowWinner
    /// clears it, so repeated dealer calls do not charge again.
    /// </summary>
    void GiveStartingBet()
    {

		if (!isbetgiven) {

			isbetgiven = true;
			MyDebug.Log ("time to starting bet");

			WebServiceData._webInstance.userJSON.userChips = WebServiceData._webInstance.userJSON.userChips - startingBootAmount;
			WebServiceData._webInstance.UpdateUserChips (WebServiceData._webInstance.userJSON.userChips, WebServiceData._webInstance.userJSON.totalHammer, WebServiceData._webInstance.userJSON.totalSho);
			txtbeforechips.text = "startingbet : "+WebServiceData._webInstance.userJSON.userChips.ToString();
			StartCoroutine (startingBetShow ());
		}
    }

    /// <summary>
    /// After 1 s the pot becomes the boot of every player in the hand, replacing whatever it held:
    /// four players at 100 give 400.
    /// </summary>
    IEnumerator startingBetShow() {

        yield return new WaitForSeconds(1.0f);
        thisGamePotAmount = playersCurrentlyPlaying.Count * startingBootAmount;

        totalpotamount = thisGamePotAmount;

        MyDebug.Log("thisgamepotamount: " + thisGamePotAmount);
        MyDebug.Log("totalpotamount: " + totalpotamount);

        UIManager._instance.currentPotText.text = AddCommasOrConvertToLAndCr(thisGamePotAmount);
    }

    void MovementOfStartingBets(int playerID, long playerChips)
    {
    }

    /// <summary>
    /// Shows the playing menu after 1.5 s and marks the deal done 2 s after that.
    /// </summary>
    IEnumerator showMenuIdle()
	{

        yield return new WaitForSeconds(1.5f);
        UIManager._instance.downMenuPlaying.SetActive(true);
        UIManager._instance.downMenuIdle.SetActive(false);
        yield return new WaitForSeconds(2.0f);
        isCardDistributed = true;

    }

    /// <summary>
    /// Hides one seat's boot chip with a sound and refreshes the pot label.
    /// </summary>
    void DisableChipsStartingBet(int index)
    {
		if(PlayerPrefs.GetString("IsSoundOn")=="true"){
			SoundManageSource.PlayOneShot (clip_chipinpot);
		}
		chipsForStartingBet[index].SetActive(false);

        UIManager._instance.currentPotText.text = AddCommasOrConvertToLAndCr(thisGamePotAmount);

        totalpotamount = thisGamePotAmount;
    }

	public void PackCheckClick(Transform Checked)
	{
        if (Checked.GetComponent<Toggle>().isOn)
		{
			Checked.GetComponent<Toggle>().isOn = false;
		}
		else
		{
			Checked.GetComponent<Toggle>().isOn = true;
		}
	}


    /// <summary>
    /// Fold visuals for the local seat only: hides the action menu and greys seat 0.
    /// </summary>
    public void HammerPackButtonClick(int playerID)
    {
        totalIdleRound = 0;
        showNotPlayingOrPackUI();
        DarkOverlayForPack[0].SetActive(true);
    }

    void TellOnHammerPacked(int playerID)
    {
    }

    /// <summary>
    /// Folds the local player. Pack and the grey overlay appear on seat 0 at once, then the fold is
    /// recorded under the local player ID through TellEveryOneThatIHavePacked.
    /// </summary>
    public void PackButtonClick()
	{
        SoundManageSource.Stop();
        seeMyCardsButton.gameObject.SetActive(false);
        playerGamePropPackOrSeen[0].SetActive(true);
        playerGamePropPackOrSeen[0].transform.GetChild(0).GetComponent<Text>().text = "Pack";

        showNotPlayingOrPackUI();
        DarkOverlayForPack[0].SetActive(true);
        StartCoroutine(TellEveryOneThatIHavePacked(tableIDToPhotonIDDic[myTableID]));
    }

    /// <summary>
    /// Stops every turn ring at once and records the fold after 1.5 s.
    /// </summary>
    IEnumerator TellEveryOneThatIHavePacked(int playerID)
    {
 		if(PlayerPrefs.GetString("IsSoundOn")=="true"){
			SoundManageSource.PlayOneShot (clip_pack);
		}

		for (int i = 0; i < timerCircle.Length; i++) {
			timerCircle [i].SetActive (false);
			timerCircle [i].GetComponent<Image> ().fillAmount = 0f;
			timerCircle [i].GetComponent<Image> ().color = new Color (0f, 1f, 0f, 0.5f);
		}

        yield return new WaitForSeconds(1.5f);

        // PackedAfterTimeOver also holds packedCall across its waits; while it is set, this fold
        // is dropped.
        if (!packedCall)
        {
            packedCall = true;

            if (!playersWhoHavePacked.Contains(playerID))
            {
                playersWhoHavePacked.Add(playerID);
                totalPlayersInGame = playersCurrentlyPlaying.Count - playersWhoHavePacked.Count;

            }

            // One player left ends the hand. The SelectWinner pref acts as a latch: the first
            // caller sets it to 1 and schedules TimeToResetGame, and later callers see 1 and skip.
            // FinishingUpTheGame and the hammer request handlers set it back to 0.
            if (totalPlayersInGame <= 1) {
            	isGameOver = true;
            	for( int i = 0; i < playersCurrentlyPlaying.Count; i++ ) {
            		if( !playersWhoHavePacked.Contains( playersCurrentlyPlaying[ i ] )  && PlayerPrefs.GetInt("SelectWinner",0) == 0) {
						PlayerPrefs.SetInt("SelectWinner",1);
						Invoke( "TimeToResetGame", 2f );
            		}
            	}
            }


            // Marks the folding player's seat, found through CardScript.players.
            for (int i = 0; i < 5; i++)
            {
                if (CardScript._instance.players[i] == playerID)
                {
                    playerGamePropPackOrSeen[i].SetActive(true);
                    playerGamePropPackOrSeen[i].transform.GetChild(0).GetComponent<Text>().text = "Pack";
                    DarkOverlayForPack[i].SetActive(true);
                }
            }

            packedCall = false;
        }
    }


    void maxBlindOverShowCards()
    {
        SeeMyCards();
    }

    /// <summary>
    /// Collects the non-empty player IDs of the seats in seat order and returns what Library.NextOf
    /// gives for playerid in that list.
    /// </summary>
    string NextElement(string playerid)
    {

		List<string> playeridlist = new List<string>();

		foreach (GameObject playerobj in PlayerGameObjects) {

			if (!string.IsNullOrEmpty(playerobj.GetComponent<PlayerData>().playerid)) {
				playeridlist.Add (playerobj.GetComponent<PlayerData>().playerid);
			}
		}
		string nextplayer = Library.NextOf<string> (playeridlist, playerid);

		MyDebug.Log(" NEXT Next Turn Playerrrrrrrrrrrr  "+nextplayer);
		return nextplayer;
    }

    /// <summary>
    /// On the first turn of a hand, play starts from the table of the dealer's entry in playersCurrentlyPlaying,
    /// wrapping to 0, and then advances one valid seat. In an in-out hand the turn coming back to
    /// a seat that went in ends the hand: every seat still playing has then chosen.
    /// </summary>
    public void CheckWhichPlayerTurnFunction(int playerID, bool isGeneratingCards, string currentTurnId)
    {
        // Refreshes the shoe count, then steps one valid seat on from the previous turn.
        UIManager._instance.shoeButton.transform.GetChild(0).GetComponent<Text>().text = WebServiceData._webInstance.userJSON.totalSho.ToString();

        tTimesCalledWhichPlayersTurn = 0;
        increaseWhichPlayersTurn();
        chips.SetActive(false);

        // On the first turn the step above is replaced. Example: tables 1, 2 and 4 whose players
        // appear in that order in playersCurrentlyPlaying, with dealerIndex 1: the start is table
        // 2, and the next step moves to table 4.
        if (isFirstTurn)
        {
            int firstTurnIndex = dealerIndex;
            firstTurnIndex = firstTurnIndex <= playersCurrentlyPlaying.Count - 1 ? firstTurnIndex : 0;
            whichPlayersTurn = photonIDToTableIDDic[playersCurrentlyPlaying[firstTurnIndex]];
            increaseWhichPlayersTurn();
            isFirstTurn = false;
        }
        // A turn that reaches a seat already IN settles the INOUT hand. The turn animation still
        // starts but does nothing after its 1 s wait, because the hand is then over.
        if (InoutArrayList.Contains(whichPlayersTurn - 1)) FindAndShowWinnerForINOUTVariation();
        StartCoroutine(turnAnimation(whichPlayersTurn - 1));
        // Only the device whose table has the turn opens the action menu.
        if (whichPlayersTurn == myTableID) showMyTurnUI();

        NextElement(currentTurnId);
    }

    /// <summary>
    /// Moves the dealer icon to the nearest lower seat that is shown and not greyed by a fold,
    /// starting below currentIndex. From 0 it searches 4 down to 1, so the wrap never picks seat 0.
    /// Example: currentIndex 3, seat 2 folded and seat 1 shown puts the icon on seat 1.
    /// </summary>
    void CheckDealerIndex()
    {
        if (isdealer)
        {
            foreach (GameObject obj in dealerIcons)
            {
                obj.gameObject.SetActive(false);
            }

            isdealer = false;

            bool found = false;

            if (currentIndex > 0)
            {
                while (currentIndex > 0)
                {
                    currentIndex--;
                    if (!DarkOverlayForPack[currentIndex].activeSelf && PlayerGameObjects[currentIndex].activeSelf)
                    {
                        dealerIcons[currentIndex].SetActive(true);
                        found = true;
                        break;
                    }
                }
            }

            if (!found && currentIndex == 0)
            {
                for (int i = 4; i > 0; i--)
                {
                    if (!DarkOverlayForPack[i].activeSelf && PlayerGameObjects[i].activeSelf)
                    {
                        dealerIcons[i].SetActive(true);
                        found = true;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Finds the side-show neighbour: the nearest lower table ID, wrapping from 1 to 5, that is
    /// occupied and whose player has not packed. Example: myTableID 2 with table 1 packed and table
    /// 5 occupied gives 5. Returning to the own table leaves -1.
    /// </summary>
    public void checkForSideShowAndHammerOption()
    {
        totalPlayersInGame = playersCurrentlyPlaying.Count - playersWhoHavePacked.Count;

        int sideShowOtherTable = -1;
        int startTableID = myTableID;

        while (sideShowOtherTable == -1)
        {
            startTableID--;
            if (startTableID <= 0)
            {
                startTableID += 5;
            }

            if (startTableID == myTableID)
            {
                break;
            }

            // The && skips the dictionary lookup for unlisted tables, so only listed tables need a
            // mapping.
            if (listOfTableIDS.Contains(startTableID) && !playersWhoHavePacked.Contains(tableIDToPhotonIDDic[startTableID]))
            {
                sideShowOtherTable = startTableID;
            }
            else
            {
                sideShowOtherTable = -1;
            }
        }

        // Heads-up, side show and hammer go away, and show appears when the neighbour has seen
        // their cards. Once shown, shouldShowShowButton keeps it up even when that test later
        // fails.
        if (totalPlayersInGame == 2)
        {
            if (SideShowButton.activeSelf)
            {
                SideShowButton.SetActive(false);
            }

            if (HammerButton.activeSelf)
            {
                HammerButton.SetActive(false);
            }

            if (sideShowOtherTable != -1 && tableIDOfPlayersWhoHaveSeenCards.Contains(sideShowOtherTable))
            {
                UIManager._instance.showButton.SetActive(true);
                shouldShowShowButton = true;
            }
            else {
					if( !shouldShowShowButton ) {
                	UIManager._instance.showButton.SetActive( false );
                	shouldShowShowButton = false;
                }
            }
        }
        else if (totalPlayersInGame > 2)
        {
            // With more than two players there is no show, and the neighbour is kept in
            // myNeighboursTableIDSide for a side show.
            UIManager._instance.showButton.SetActive(false);
            shouldShowShowButton = false;

            myNeighboursTableIDSide = sideShowOtherTable;
        }
    }

    /// <summary>
    /// After 1 s, unless the hand ended in the meantime, lights seat xIndex (table ID minus one)
    /// and restarts its ring; turnOnTimerCheck lets Update run TimerOfPlayer.
    /// </summary>
    IEnumerator turnAnimation(int xIndex)
    {
        yield return new WaitForSeconds(1.0f);
        if (!isGameOver)
        {
			MyDebug.Log("timer animation turn: "+(xIndex));
            turnAnimationGameObjects[xIndex].SetActive(true);

            timerCircle[xIndex].GetComponent<Image>().fillAmount = 0f;
            timerCircle[xIndex].SetActive(true);
            turnOnTimerCheck = true;
        }
    }

    /// <summary>
    /// Steps whichPlayersTurn to the next table ID from 1 to 5 that is occupied, in the hand and
    /// not packed, recursing past the others. Nothing bounds this recursion, so at least one table
    /// must pass all three tests.
    /// </summary>
    void increaseWhichPlayersTurn()
    {
        whichPlayersTurn++;

		_turnlog += "\nWhichplayerturns++ "+whichPlayersTurn;

        tTimesCalledWhichPlayersTurn++;

		_turnlog +=  "\ntTimesCalledWhichPlayersTurn++ "+tTimesCalledWhichPlayersTurn;

        MyDebug.Log("increasewhich players turn: " + whichPlayersTurn);

        // isPossibleToPlayGame latches once per hand; ShowWinner clears it, and so does Update
        // when one player or fewer remain.
        if (!isPossibleToPlayGame) {
            isPossibleToPlayGame = true;
            firstTurnCounter = dealerIndex + 2;
			_turnlog += "\n!isPossibleToPlayGame  firstTurnCounter = dealerIndex + 2 "+firstTurnCounter;
        }

        // Compared before the wrap, so the turn can equal 6 here: with dealerIndex 4, a round is
        // counted as the turn moves from 5 to 6.
        if (whichPlayersTurn == dealerIndex + 2)
        {
			_turnlog += "\nwhichPlayersTurn == (dealerIndex + 2)";

            roundsPlayed++;
			_turnlog += "\nroundsPlayed++ "+roundsPlayed;
        }

        // Past table 5 the turn goes back to table 1.
        if (whichPlayersTurn > 5)
        {
			_turnlog += "\nwhichPlayersTurn > 5";
            whichPlayersTurn = 1;
        }

        if (!listOfTableIDS.Contains(whichPlayersTurn))
        {
			_turnlog += "\nRecursion 1 listOfTableIDS.Contains (whichPlayersTurn)";
            increaseWhichPlayersTurn();
            return;
        }

        if (!playersCurrentlyPlaying.Contains(tableIDToPhotonIDDic[whichPlayersTurn]))
        {
			_turnlog += "\nplayersCurrentlyPlaying.Contains (tableIDToPhotonIDDic [whichPlayersTurn])";
            increaseWhichPlayersTurn();
            return;
        }

        if (playersWhoHavePacked.Contains(tableIDToPhotonIDDic[whichPlayersTurn]))
        {
			_turnlog += "\nplayersWhoHavePacked.Contains (tableIDToPhotonIDDic [whichPlayersTurn])";
            increaseWhichPlayersTurn();
            return;
        }
    }

    /// <summary>
    /// Ends the hand and turns face up every card of the seats that have not packed.
    /// seat_card_counters tracks which of the three sprites of each seat comes next.
    /// </summary>
    void CallSeeMyCards()
    {
        isGameOver = true;
        DisableTurnAnimationForAll();
        int[] seat_card_counters = new int[5];
		for (int i = 0; i < seat_card_counters.Length; i++) {
			seat_card_counters [i] = 0;
		}
        seeMyCardsButton.gameObject.SetActive(false);
        List<int> tableIDsWhoHaveNotPacked = new List<int>();
        for (int i = 1; i <= 5; i++)
        {
            if (!listOfTableIDS.Contains(i))
            {
                continue;
            }

            if (!playersCurrentlyPlaying.Contains(tableIDToPhotonIDDic[i]))
            {
                continue;
            }

            if (playersWhoHavePacked.Contains(tableIDToPhotonIDDic[i]))
            {
                continue;
            }

            
            tableIDsWhoHaveNotPacked.Add(i);
        }

        // Cards were created position by position across the seats, so visiting the children in
        // order gives each seat its positions 0, 1 and 2 in turn.
        foreach (Transform t in cardParent.transform)
        {
            if (tableIDsWhoHaveNotPacked.Contains(t.GetComponent<CardProperties>().whichPlayerHaveThisCard))
            {
                int pid = tableIDToPhotonIDDic[t.GetComponent<CardProperties>().whichPlayerHaveThisCard];
                int index = -1;

                // The round trip from table to player and back returns the same table, so index is
                // the card's table ID minus one; both maps must hold it.
                index = photonIDToTableIDDic[pid] - 1;

				t.GetComponent<Image>().sprite = cardsList[index][seat_card_counters[index]].GetComponent<Image>().sprite;
                seat_card_counters[index]++;
            }
        }

        // Hides the blind button now that the hand is over.
        UIManager._instance.blindButton.SetActive(false);
    }

    /// <summary>
    /// Only the two devices in the side show change anything: each turns the other table's cards
    /// face up, position by position in child order. Every other device keeps them hidden.
    /// </summary>
    void SideShowShareCards(int tableID1, int tableID2)
    {
        if (myTableID == tableID1)
        {
            int count = 0;
            foreach (Transform t in cardParent.transform)
            {
                if (t.GetComponent<CardProperties>().whichPlayerHaveThisCard == tableID2)
                {
                    t.GetComponent<Image>().sprite = cardsList[tableID2 - 1][count].GetComponent<Image>().sprite;
                    count++;
                }
            }
        }

        if (myTableID == tableID2)
        {
            int count = 0;
            foreach (Transform t in cardParent.transform)
            {
                if (t.GetComponent<CardProperties>().whichPlayerHaveThisCard == tableID1)
                {
                    t.GetComponent<Image>().sprite = cardsList[tableID1 - 1][count].GetComponent<Image>().sprite;
                    count++;
                }
            }
        }
    }

    /// <summary>
    /// Five seconds later the same two devices turn those cards back to CardBack.
    /// </summary>
    IEnumerator CloseSideShowShareCards(int tableID1, int tableID2)
    {
        yield return new WaitForSeconds(5f);

        if (myTableID == tableID1)
        {
            int count = 0;
            foreach (Transform t in cardParent.transform)
            {
                if (t.GetComponent<CardProperties>().whichPlayerHaveThisCard == tableID2)
                {
                    t.GetComponent<Image>().sprite = CardBack;
                    count++;
                }
            }
        }

        if (myTableID == tableID2)
        {
            int count = 0;
            foreach (Transform t in cardParent.transform)
            {
                if (t.GetComponent<CardProperties>().whichPlayerHaveThisCard == tableID1)
                {
                    t.GetComponent<Image>().sprite = CardBack;
                    count++;
                }
            }
        }
    }

    /// <summary>
    /// A show first pays a normal chaal, which also schedules the next turn step, before the
    /// unpacked seats are collected; the first two then show their cards and the winner follows.
    /// </summary>
    public void OnShowButton()
    {
        totalIdleRound = 0;
        SoundManageSource.Stop();

        UIManager._instance.DisableChaalAndBlindButtons();
        BlindOrChaalButtonClick(true);
        List<int> tableIDsWhoHaveNotPacked = new List<int>();

        for (int i = 1; i <= 5; i++)
        {
            if (!listOfTableIDS.Contains(i))
            {
                continue;
            }

            if (!playersCurrentlyPlaying.Contains(tableIDToPhotonIDDic[i]))
            {
                continue;
            }

            if (playersWhoHavePacked.Contains(tableIDToPhotonIDDic[i]))
            {
                continue;
            }

            
            tableIDsWhoHaveNotPacked.Add(i);
        }
        // Needs at least two unpacked tables; with fewer, index [1] throws.
        OnShowButtonMasterRPC(tableIDsWhoHaveNotPacked[0], tableIDsWhoHaveNotPacked[1]);
        resetAll();
    }

    /// <summary>
    /// Restores the show banner to 0.74 scale.
    /// </summary>
    void resetShow()
    {
        ShowToOthers.transform.localScale = new Vector3(0.74f, 0.74f , 0.74f);
    }
    /// <summary>
    /// Schedules the winner 2 s after the show and the table teardown 10 s after it, leaving the
    /// winner display up for 8 s.
    /// </summary>
    void resetAll()
    {
        Invoke("FindAndShowWinner", 2f);
        Invoke("FinishingUpTheGame", 10f);


    }

    private void OnShowButtonRPC(int firstTableID, int secondTableID, Vector3 firstObjct, Vector3 SecondObjct)
    {

        ShowToOthers.SetActive(true);

        for (int i = 0; i < timerCircle.Length; i++) {
			timerCircle [i].SetActive (false);
			timerCircle [i].GetComponent<Image> ().fillAmount = 0f;
			timerCircle [i].GetComponent<Image> ().color = new Color (0f, 1f, 0f, 0.5f);
		}

        CallSeeMyCards();
        DisableTurnAnimationForAll();
    }

    /// <summary>
    /// Hides and resets every turn ring, then reveals all unpacked hands through CallSeeMyCards.
    /// </summary>
    private void OnShowButtonMasterRPC(int firstTableID, int secondTableID)
    {
        ShowToOthers.SetActive(true);

		for (int i = 0; i < timerCircle.Length; i++) {
			timerCircle [i].SetActive (false);
			timerCircle [i].GetComponent<Image> ().fillAmount = 0f;
			timerCircle [i].GetComponent<Image> ().color = new Color (0f, 1f, 0f, 0.5f);
		}

        CallSeeMyCards();
        DisableTurnAnimationForAll();
    }

    void HideShow()
    {
        ShowToOthers.SetActive(false);

    }

    /// <summary>
    /// Clearing turnOnTimerCheck stops Update from running TimerOfPlayer.
    /// </summary>
    void DisableTurnAnimationForAll()
    {
        turnOnTimerCheck = false;
        for (int i = 0; i < turnAnimationGameObjects.Length; i++)
        {
            turnAnimationGameObjects[i].SetActive(false);
        }
    }

    /// <summary>
    /// Compares the hands of the tables that have not packed and passes the winning table ID to
    /// ShowWinner. _compareCards takes zero-based seats and returns one, hence the +1 applied to
    /// each result.
    /// </summary>
    void FindAndShowWinner()
    {
		// A capped pot in room type 1 goes this way, starting from the first two unpacked tables
		// in ID order.
		if (thisGamePotAmount >= RandomMatchmaker._instance.maxPot && roomTypeSelected == 1) {
			int t = 0;
			List<int> tableIDsWhoHaveNotPacked = new List<int> ();
			for (int i = 1; i <= 5; i++) {
				if (!listOfTableIDS.Contains (i)) {
					continue;
				}
				if (!playersCurrentlyPlaying.Contains (tableIDToPhotonIDDic [i])) {
					continue;
				}
				if (playersWhoHavePacked.Contains (tableIDToPhotonIDDic [i])) {
					continue;
				}
				tableIDsWhoHaveNotPacked.Add (i);
			}
			tableIDsWhoHaveNotPacked.Sort ();
			t = _compareCards.instance.OnTestCards (tableIDsWhoHaveNotPacked [0] - 1, tableIDsWhoHaveNotPacked [1] - 1);
			int best = t;
			for (int i = 0; i < tableIDsWhoHaveNotPacked.Count; i++) {
				for (int j = i; j < tableIDsWhoHaveNotPacked.Count; j++) {
					t = _compareCards.instance.OnTestCards (best, tableIDsWhoHaveNotPacked [j] - 1);
					if (best != t) {
						best = t;
					}
				}
			}
			t++;
			ShowWinner (t, winnerCards);
		} else {
			List<int> tableIDsWhoHaveNotPacked = new List<int>();
			for (int i = 1; i <= 5; i++)
			{
				if (!listOfTableIDS.Contains(i))
				{
					continue;
				}

				if (!playersCurrentlyPlaying.Contains(tableIDToPhotonIDDic[i]))
				{
					continue;
				}

				if (playersWhoHavePacked.Contains(tableIDToPhotonIDDic[i]))
				{
					continue;
				}

				
				tableIDsWhoHaveNotPacked.Add(i);
			}
			tableIDsWhoHaveNotPacked.Sort();
			int t = 0;
			// The comparison follows the active variation: MUFLIS and 999 have their own rankings,
			// and every other variation uses the normal one. Each hand after the first two (a pot
			// cap can leave more) meets the best so far.
			for (int k = 1; k < tableIDsWhoHaveNotPacked.Count; k++) {
				// Example with unpacked tables 2, 4 and 5: the first pass compares seats 1 and 3
				// and t becomes the winning table. The second pass compares that table minus one
				// with seat 4.
				int first = k == 1 ? tableIDsWhoHaveNotPacked [0] - 1 : t - 1, second = tableIDsWhoHaveNotPacked [k] - 1;
				if (isVariationGame) {
					if (currentVariation.Equals ("MUFLIS")) {
						t = _compareCards.instance.OnTestCardsMuflis (first, second);
						t++;
					} else if (currentVariation.Equals ("999")) {
						t = _compareCards.instance.OnTestCards999 (first, second);
						t++;
					} else {
						t = _compareCards.instance.OnTestCards (first, second);
						t++;
					}
				} else {
					t = _compareCards.instance.OnTestCards (first, second);
					t++;
				}
			}
			ShowWinner (t, winnerCards);
		}
       
    }

    /// <summary>
    /// Settles an INOUT hand from the zero-based seats in InoutArrayList, shows the returned seat
    /// plus one as the winner and schedules the reset 3 s later.
    /// </summary>
    void FindAndShowWinnerForINOUTVariation()
    {
        int t = 0;

        t = _compareCards.instance.OnTestINOUTCards(InoutArrayList);

        t++;
        ShowWinner(t, winnerCards);
        isGameOver = true;
        Invoke("TimeToResetGame", 3f);
        IsAnimateorNot = false;
    }

    /// <summary>
    /// Counts the seat's money label up in steps of 50 every 0.01 s: 1000 to 1200 shows 1000, 1050
    /// and so on up to 1200. When the gap is not a multiple of 50, the label stops at the last step
    /// below lastAmount.
    /// </summary>
    IEnumerator WinnerchipsCounter(int startAmount, int lastAmount,int tPlayer)
    {
        for( int i =startAmount; i <= lastAmount; i +=50  )
        {
            yield return new WaitForSeconds(0.01f);
            moneyGameobjects[tPlayer].GetComponent<Text>().text= AddCommasOrConvertToLAndCr(i);
			
        }
    }
    /// <summary>
    /// Closes the hand on the device that calls it. It clears the per-hand flags, reveals the
    /// unpacked hands, pays the pot when the local table won and plays the win effects.
    /// </summary>
    void ShowWinner(int winnerTableID,string winningCards)
    {
        isGameOver = true;
		// Resetting isbetgiven, the dealer flag, isPossibleToPlayGame and isFirstTurn lets the
		// next StartingGame take a new boot, pick a new dealer and start turns from the dealer
		// again.
		isbetgiven = false;
		makeDealerfalse ();

        isPossibleToPlayGame = false;
        roundsPlayed = 0;
        isFirstTurn = true;
        
        for (int i = 0; i < 5; i++)
        {
            PlayerGameObjects[i].GetComponent<PlayerData>().isPlayerPlayed = false;
        }
		InoutArrayList.Clear ();

        DisableTurnAnimationForAll();
        UIManager._instance.downMenuPlaying.SetActive(false);
        UIManager._instance.downMenuIdle.SetActive(true);

        for (int i = 0; i < turnAnimationGameObjects.Length; i++)
        {
            turnAnimationGameObjects[i].SetActive(false);
        }

        // Table ID minus one serves as the seat index into the UI arrays below, such as the name
        // label and the winner badge.
        int winnerIndex = winnerTableID - 1;

            int[] seat_card_counters = new int[5];
			for (int i = 0; i < seat_card_counters.Length; i++) {
				seat_card_counters [i] = 0;
			}
            List<int> tableIDsWhoHaveNotPacked = new List<int>();
            for (int i = 1; i <= 5; i++)
            {
                if (!listOfTableIDS.Contains(i))
                {
                    continue;
                }

                if (!playersCurrentlyPlaying.Contains(tableIDToPhotonIDDic[i]))
                {
                    continue;
                }

                if (playersWhoHavePacked.Contains(tableIDToPhotonIDDic[i]))
                {
                    continue;
                }
                tableIDsWhoHaveNotPacked.Add(i);
            }
        
            // Same reveal as CallSeeMyCards, so a win by folds also shows the hands still in.
            foreach (Transform t in cardParent.transform)
            {
                if (tableIDsWhoHaveNotPacked.Contains(t.GetComponent<CardProperties>().whichPlayerHaveThisCard))
                {
                    int pid = tableIDToPhotonIDDic[t.GetComponent<CardProperties>().whichPlayerHaveThisCard];
                    int index = -1;

                    index = photonIDToTableIDDic[pid] - 1;

                    t.GetComponent<Image>().sprite = cardsList[index][seat_card_counters[index]].GetComponent<Image>().sprite;
                    seat_card_counters[index]++;
                }
            }

		string wname = playNameGameObjects [winnerIndex].GetComponent<Text> ().text;
        MyDebug.Log("winner name: "+wname);

        totalpotamount = thisGamePotAmount;

        for (int i = 0; i < 5; i++)
        {
            LastChaalObjcts[i].SetActive(false);
        }

		// When this device wins, the pot joins its chips, saved and counted up on its seat; its
		// money is then stored at winnerTableID - 1, the same player-ID-minus-one indexing used in
		// everyPlayersMoneyAmount.
		if (winnerTableID == myTableID) {
			WebServiceData._webInstance.userJSON.userChips += thisGamePotAmount;
			WebServiceData._webInstance.UpdateUserChips (WebServiceData._webInstance.userJSON.userChips, WebServiceData._webInstance.userJSON.totalHammer, WebServiceData._webInstance.userJSON.totalSho);
			myMoney = WebServiceData._webInstance.userJSON.userChips;
			StartCoroutine (WinnerchipsCounter ((int)(myMoney - thisGamePotAmount), (int)myMoney, winnerIndex));
			everyPlayersMoneyAmount[winnerTableID - 1] = myMoney;

			if (XMLParser.instance.lstClsPlayer.Count >= winnerTableID)
			{
				XMLParser.instance.lstClsPlayer[winnerTableID - 1].chipsCount = myMoney;
			}
		}

		winnerGameObjects[winnerIndex].SetActive(true);

        // A winner seat whose parent has no PlayerData only logs the exception, so the rest of the
        // win display still runs.
        try
        {
            PlayerData obj = winnerGameObjects[winnerIndex].transform.parent.GetComponent<PlayerData>();
            obj.DisplayWinParticles();
        }
        catch (Exception e)
        {
            MyDebug.Log("Exception  : " + e);
        }

		for (int i = 0; i < WinningParticle [winnerIndex].transform.childCount; i++) {
			WinningParticle [winnerIndex].transform.GetChild (i).gameObject.SetActive (true);
			WinningParticle [winnerIndex].transform.GetChild (i).gameObject.GetComponent<ParticleSystem> ().Play ();
		}

        StartCoroutine ("Carckers");

		if(PlayerPrefs.GetString("IsSoundOn")=="true"){
			SoundManageSource.PlayOneShot (clip_winner);
		}

        seeMyCardsButton.gameObject.SetActive(false);
        PotOfChips.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        PotOfChips.transform.SetParent(defaultCanvas,false);
        UIManager._instance.currentPotText.GetComponent<Text>().color = Color.yellow;
        if (!IsAnimateorNot)
        {
            IsAnimateorNot = true;    }

		XMLParser.instance.SavePlayerDetail();

		StartCoroutine (showInstruct());
      
    }

    /// <summary>
    /// Turns the upper-case hand names into display labels; any other string comes back unchanged.
    /// </summary>
    string GetWinnerLower(string data)
    {
        switch (data)
        {
            case "HIGHCARD":
                return "HighCard";
            case "TRIO":
                return "Trio";
            case "COLOR":
                return "Color";
            case "STRAIGHTRUN":
                return "Pure Run";
            case "NORMALRUN":
                return "Normal Run";
            case "PAIR":
                return "Pair";
            default:
                return data;
        }
    }

    void changeWinnerValue(int tIndex, long money)
    {
        moneyGameobjects[tIndex].GetComponent<Text>().text = AddCommasOrConvertToLAndCr(money);
    }
    void makeDealerfalse(){
		isDealerSelected = false;
    }
    /// <summary>
    /// Plays each firework child in turn, 0.5 s apart with a blast sound after each, and hides them
    /// all 0.8 s after the last.
    /// </summary>
    IEnumerator Carckers()
	{
		WinnerCommon.SetActive (true);
		foreach (Transform Childitem in WinnerCommon.transform) {
			Childitem.gameObject.SetActive (true);
			Childitem.gameObject.GetComponent<ParticleSystem> ().Stop ();
			Childitem.gameObject.GetComponent<ParticleSystem> ().Play ();
			yield return new WaitForSeconds (0.5f);
			if (PlayerPrefs.GetString ("IsSoundOn") == "true") {
				SoundManageSource.PlayOneShot (clip_blast);
			}
		}

		yield return new WaitForSeconds(0.8f);
		WinnerCommon.SetActive(false);

		foreach (Transform Childitem in WinnerCommon.transform) {
			Childitem.gameObject.SetActive (false);
			Childitem.gameObject.GetComponent<ParticleSystem> ().Stop ();
		}
    }

    /// <summary>
    /// Clears the hammer icons and switches to the idle menu. On normal tables a message panel
    /// appears 8 s later for 3 s; variation tables show nothing more.
    /// </summary>
    IEnumerator showInstruct() {
		for (int i = 0; i < 5; i++)
		{
			hammerObjects[i].SetActive(false);
		}
		SoundManageSource.Stop();

		UIManager._instance.downMenuPlaying.SetActive(false);
		UIManager._instance.downMenuIdle.SetActive(true);

			if (isVariationGame) {
				yield return new WaitForSeconds(0.5f);
			} else {
				yield return new WaitForSeconds (8.0f);
				MsgPanel.SetActive (true);
				yield return new WaitForSeconds (3.0f);
				MsgPanel.SetActive (false);
			}
    }

    /// <summary>
    /// Restores the pot after a win: yellow, centred, flattened to z 0, hidden and empty. It goes
    /// back under the gameplay panel at sibling index 3, which sets its draw order among the
    /// panel's children.
    /// </summary>
    void AtOriginalPosition()
    {
        PotOfChips.GetComponent<Image>().color = Color.yellow;
        PotOfChips.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        var position = PotOfChips.transform.localPosition;
        PotOfChips.transform.localPosition = new Vector3(position.x, position.y, 0);
        PotOfChips.SetActive(false);
        UIManager._instance.currentPotText.GetComponent<Text>().text = string.Empty;
        UIManager._instance.currentPotText.GetComponent<Text>().color = Color.yellow;
        totalpotamount = 0;
        PotOfChips.transform.SetParent(gamePlayPanelObject,false);
        PotOfChips.transform.SetSiblingIndex(3);
    }

    /// <summary>
    /// Spends one hammer, and with none left nothing happens. It saves the new count, refreshes the
    /// labels and pays a normal stake without scheduling the turn step.
    /// </summary>
    public void OnHammerButton()
    {
		if (WebServiceData._webInstance.userJSON.totalHammer > 0) {
			WebServiceData._webInstance.userJSON.totalHammer --;
			WebServiceData._webInstance.UpdateUserChips (WebServiceData._webInstance.userJSON.userChips, WebServiceData._webInstance.userJSON.totalHammer, WebServiceData._webInstance.userJSON.totalSho);

			_instance.updateUserChips ();
			hammerbuttontext.text = WebServiceData._webInstance.userJSON.totalHammer.ToString ();

			DownMenuSideShow.SetActive (true);
			BlindOrChaalButtonClick (false);

            StartCoroutine(DisableSideShowHammerAnimation(myTableID, myNeighboursTableID));

		}
	}

    /// <summary>
    /// Plays the hammer sound, hides the side-show button and resets every turn ring.
    /// </summary>
    void HammerAnimation(int firstTableID, int secondTableID)
    {
		if(PlayerPrefs.GetString("IsSoundOn")=="true"){
			SoundManageSource.PlayOneShot (Hammer_Throw);
		}

        SideShowButton.SetActive(false);

        for (int i = 0; i < timerCircle.Length; i++) {
			timerCircle [i].SetActive (false);
			timerCircle [i].GetComponent<Image> ().fillAmount = 0f;
			timerCircle [i].GetComponent<Image> ().color = new Color (0f, 1f, 0f, 0.5f);
		}
    }

    IEnumerator afterHammerThrow(int player_index)
    {
		yield return new WaitForSeconds (2.0f);
    }

    IEnumerator DisableSideShowHammerAnimation(int firstTableID, int secondTableID)
    {
        yield return new WaitForSeconds(3f);
    }

	void OnApplicationPause(bool pauseStatus)
	{
		UnityEngine.Debug.Log("Is Pause " + pauseStatus);
	}

    /// <summary>
    /// On acceptance, clears the SelectWinner latch and compares the local seat with
    /// sideShowOtherTableID under the ranking of the current variation.
    /// </summary>
    public void OnHammerRequest(bool accepted)
    {

        SideShowReceivePanel.SetActive(false);
        activateSideShowTimerReceive = false;
        if (accepted)
        {
            PlayerPrefs.SetInt("SelectWinner", 0);
            int t = 0;
			if (isVariationGame) {
				if (currentVariation.Equals ("MUFLIS")) {
					t = _compareCards.instance.OnTestCardsMuflis (myTableID - 1, sideShowOtherTableID);
				} else if (currentVariation.Equals ("999")) {
					t = _compareCards.instance.OnTestCards999 (myTableID - 1, sideShowOtherTableID);
				} else {
					t = _compareCards.instance.OnTestCards (myTableID - 1, sideShowOtherTableID);
				}
			} else {
				t = _compareCards.instance.OnTestCards (myTableID - 1, sideShowOtherTableID);
			}
        }
    }

    /// <summary>
    /// Closes the request panel, stops its timer and clears the SelectWinner latch.
    /// </summary>
    public void OnHammerRequest(int firstTableID, int secondTableID)
    {
        SideShowReceivePanel.SetActive(false);
        activateSideShowTimerReceive = false;
        PlayerPrefs.SetInt("SelectWinner", 0);
    }

    /// <summary>
    /// Folds the seat whose playernumber label equals playerNO, which holds the table ID, as
    /// TimerOfPlayer and the card tags show. It records the seat's player ID, clears its ring and
    /// shows Pack and the overlay; int.Parse throws on a label that is not a number.
    /// </summary>
    IEnumerator PackedAfterHammer(string playerNO, int playerID)
    {
        int packed_ID = 0;
        for (int i = 0; i < 5; i++)
        {
            string seatNumber = PlayerGameObjects[i].transform.FindChild("playernumber").GetComponent<Text>().text;
            if (seatNumber == playerNO)
            {
				if(PlayerPrefs.GetString("IsSoundOn")=="true"){
					SoundManageSource.PlayOneShot (clip_pack);
				}

                showNotPlayingOrPackUI();
                packed_ID = i;
                string seatPlayerID = PlayerGameObjects[i].transform.FindChild("playerID").GetComponent<Text>().text;
                if (!playersWhoHavePacked.Contains(int.Parse(seatPlayerID)))
                {
                    playersWhoHavePacked.Add(int.Parse(seatPlayerID));
                    totalPlayersInGame = playersCurrentlyPlaying.Count - playersWhoHavePacked.Count;
                }
                    timerCircle[i].SetActive(false);
					timerCircle [i].GetComponent<Image> ().fillAmount = 0f;
					timerCircle [i].GetComponent<Image> ().color = new Color (0f, 1f, 0f, 0.5f);
                    playerGamePropPackOrSeen[i].SetActive(true);
                playerGamePropPackOrSeen[i].transform.GetChild(0).GetComponent<Text>().text = "Pack";
                DarkOverlayForPack[i].SetActive(true);

                break;
            }
        }

        // If the hand goes on, the turn advances. The player ID of the seat at dealerIndex is
        // passed as the current turn, or seat 0's when the index is past the seats.
        if (!isGameOver)
        {
            CheckWhichPlayerTurnFunction(int.Parse(playerNO), false, PlayerGameObjects[dealerIndex <= PlayerGameObjects.Length - 1 ? dealerIndex : 0].GetComponent<PlayerData>().playerid);
        }

        // A remote seat's cards (seat above 0) are turned face down after 5 s; the local seat's
        // are left as they are.
        if (packed_ID > 0)
        {
            yield return new WaitForSeconds(5f);
            foreach (Transform t in cardParent.transform)
            {
                if (t.GetComponent<CardProperties>().whichPlayerHaveThisCard == int.Parse(playerNO))
                {
                    t.GetComponent<Image>().sprite = CardBack;
                }
            }
        }



    }

    /// <summary>
    /// Charges the current pot total when the chips cover it, and otherwise hides the show button.
    /// It then syncs myMoney and hides the show button if a base stake is no longer affordable.
    /// </summary>
    public void sideshoChaalClick ()
	{
		UIManager._instance.DisableChaalAndBlindButtons ();

		if (WebServiceData._webInstance.userJSON.userChips >= totalpotamount) {
			WebServiceData._webInstance.userJSON.userChips = WebServiceData._webInstance.userJSON.userChips - totalpotamount;
			WebServiceData._webInstance.UpdateUserChips (WebServiceData._webInstance.userJSON.userChips, WebServiceData._webInstance.userJSON.totalHammer, WebServiceData._webInstance.userJSON.totalSho);
		} else {
			UIManager._instance.DisableHideShowButton ();
		}





		myMoney = WebServiceData._webInstance.userJSON.userChips;

		txtbeforechips.text = "onChaal : "+WebServiceData._webInstance.userJSON.userChips.ToString();

		if (myMoney < currentStakeAmount) {
			UIManager._instance.DisableHideShowButton ();
		}

	}

    /// <summary>
    /// A side show pays a normal stake, then charges the pot total through sideshoChaalClick, then
    /// starts the 15 s send timer that Update counts down.
    /// </summary>
    public void OnSideShowButton()
    {
        BlindOrChaalButtonClick(false);
        sideshoChaalClick ();
        DownMenuSideShow.SetActive(true);

        SideShowTimerSendPanel.SetActive(true);
        activateSideShowTimerSend = true;
    }

    /// <summary>
    /// Resets every turn ring for the side-show animation.
    /// </summary>
    void SideShowAnimation(int firstTableID, int secondTableID)
    {
        for (int i = 0; i < timerCircle.Length; i++) {
			timerCircle [i].SetActive (false);
			timerCircle [i].GetComponent<Image> ().fillAmount = 0f;
			timerCircle [i].GetComponent<Image> ().color = new Color (0f, 1f, 0f, 0.5f);
		}
    }

    /// <summary>
    /// Hides a side-show answer button and restores its scale to 1.
    /// </summary>
    void ResetSlidShowButtons(GameObject mysideBtn)
    {
        mysideBtn.SetActive(false);
        mysideBtn.transform.localScale = new Vector3(1, 1, 1);
    }

    IEnumerator SlideYesShowIconDisplay(int player_index)
    {
        yield return new WaitForSeconds(0.1f);
    }

    IEnumerator SlideNoShowIconDisplay(int player_index)
    {
        yield return new WaitForSeconds(0.1f);
    }

    public void OnSideShowRequest(bool accepted)
    {
    }

    /// <summary>
    /// Only the device at the named table folds itself; every other device ignores the call.
    /// </summary>
    private void HammerTellOtherPlayerToFold(int tableIDToFold)
    {
        if (myTableID == tableIDToFold)
        {
            PackButtonClick();
        }
    }

    /// <summary>
    /// Same rule for the loser of a side show.
    /// </summary>
    private void SideShowTellOtherPlayerToFold(int tableIDToFold)
    {
        if (myTableID == tableIDToFold)
        {
            PackButtonClick();
        }
    }

    /// <summary>
    /// Hides the side-show menu and animation and stops the board check in Update.
    /// </summary>
    private void DisableSideShowAnimation()
    {
        DownMenuSideShow.SetActive(false);
        SideShowAnimationPanel.SetActive(false);
        is_animateshowboard = false;
    }

    /// <summary>
    /// Opens the local action menu. INOUT offers only IN and OUT; other games reset to a single
    /// stake, refresh its text and enable the bet buttons.
    /// </summary>
    void showMyTurnUI()
    {
        if (isGameOver)
            return;

		if(PlayerPrefs.GetString("IsSoundOn")=="true"){
			SoundManageSource.PlayOneShot (clip_turn);
		}

        IAPDataAndSoundManager._instance.PlayVibration();

        if (currentVariation.Equals("INOUT"))
        {
            UIManager._instance.downMenuIdle.SetActive(true);

            UIManager._instance.inButton.SetActive(true);
            UIManager._instance.outButton.SetActive(true);

        }
        else
        {
            UIManager._instance.downMenuPlaying.SetActive(true);
            UIManager._instance.downMenuIdle.SetActive(false);
            currentStakeType = StakeType.Single;
            UpdateStakeAmountText();
            UIManager._instance.EnableChaalAndBlindButtons();

            // The increase button turns grey when the base stake already exceeds the chips.
            if (currentStakeAmount <= WebServiceData._webInstance.userJSON.userChips)
            {
                UIManager._instance.incAmountButton.GetComponent<Image>().sprite = UIManager._instance.incAmountButtonSprite;
            }
            else
            {
                UIManager._instance.incAmountButton.GetComponent<Image>().sprite = UIManager._instance.incAmountButtonGray;
            }
        }

    }

    private void SetClickedInAllDevices(int playerID)
    {
    }

    /// <summary>
    /// Turns auto-pack off for that player ID.
    /// </summary>
    private void SetPackClickedInAllDevices(int playerID)
    {
        PlayerPrefs.SetInt("AutoPack" + playerID, -1);
    }

    /// <summary>
    /// Disables actions while keeping the playing menu in view; for INOUT only the IN and OUT
    /// buttons are hidden.
    /// </summary>
    void showNotMyTurnUI()
    {
        if (currentVariation.Equals("INOUT"))
        {
            UIManager._instance.downMenuIdle.SetActive(true);
            UIManager._instance.inButton.SetActive(false);
            UIManager._instance.outButton.SetActive(false);
        }
        else
        {
            UIManager._instance.DisableChaalAndBlindButtons();

            UIManager._instance.downMenuPlaying.SetActive(true);
            UIManager._instance.downMenuIdle.SetActive(false);

            UIManager._instance.inButton.SetActive(false);
            UIManager._instance.outButton.SetActive(false);

        }
    }

    /// <summary>
    /// Switches to the idle menu for a folded or waiting player.
    /// </summary>
    void showNotPlayingOrPackUI()
    {
        UIManager._instance.DisableChaalAndBlindButtons();

        UIManager._instance.downMenuPlaying.SetActive(false);
        UIManager._instance.downMenuIdle.SetActive(true);
    }

    /// <summary>
    /// Runs every frame. It clears the first-turn latch when one player or fewer remain, shows the
    /// offline panel after a join, handles the back key, and runs the turn and side-show timers
    /// unless a table switch is under way.
    /// </summary>
    private void Update()
    {
        if (totalPlayersInGame <= 1) {
        	isPossibleToPlayGame = false;
        }

        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            if (isNetworkCheck)
                disconnectInternet.SetActive(true);
        }

        // The back key opens the in-game menu during play and quits from anywhere else.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (gameScenePanel.activeInHierarchy)
            {
                menuMenuPanel.SetActive(true);
            }
            else
            {
                Application.Quit();
            }
        }

        if (!isSwitchedTable)
        {
            #region Timer Code
            if (turnOnTimerCheck) TimerOfPlayer();

            // Both side-show sliders start at 1 and lose deltaTime / 15 per frame, so they empty
            // after 15 s. An expired receive timer declines the request.
            if (activateSideShowTimerSend)
            {
                var a = Time.deltaTime / 15f;
                sideShowTimerSliderSend.value -= a;

                if (sideShowTimerSliderSend.value <= 0)
                {
                    activateSideShowTimerSend = false;
                    SideShowTimerSendPanel.SetActive(false);
                    sideShowTimerSliderSend.value = 1;

                    DownMenuSideShow.SetActive(false);
                }
            }

            if (activateSideShowTimerReceive)
            {
                var a = Time.deltaTime / 15f;
                sideShowTimerSliderReceive.value -= a;

                if (sideShowTimerSliderReceive.value <= 0)
                {
                    activateSideShowTimerReceive = false;
                    SideShowReceivePanel.SetActive(false);
                    sideShowTimerSliderReceive.value = 1;

                    DownMenuSideShow.SetActive(false);
                    OnSideShowRequest(false);
                }
            }
            #endregion
        }
        // When the side-show animation reaches its target, the script is paused and turned back on
        // 1 s later by ActivateAnimatedGameObject.
        if(_scp.IsDestinyReach && _scp.enabled && is_animateshowboard)
        {
            _scp.enabled = false;
            Invoke("ActivateAnimatedGameObject", 1.0f);
        }
    }

    void ActivateAnimatedGameObject()
    {
        _scp.enabled = true;
    }

    /// <summary>
    /// Marks the warning tick as started and plays it when sound is on.
    /// </summary>
    void playTicTic() {
        isTicStart = true;
		if(PlayerPrefs.GetString("IsSoundOn")=="true"){
			SoundManageSource.PlayOneShot (clip_Tic);
		}
    }

    /// <summary>
    /// Folds a seat whose turn ran out, 1 s after the timeout. packedCall is held for the whole
    /// routine, about 11 s with its waits, so any other fold routed through it in that window is
    /// dropped.
    /// </summary>
    IEnumerator PackedAfterTimeOver(string playerNO, int playerID)
    {
        yield return new WaitForSeconds(1f);
        MyDebug.Log("after time over: " +playerID);
        int packed_ID = 0;

        if (!packedCall)
        {
            packedCall = true;

            packed_ID = 0;

            for (int i = 0; i < 5; i++)
            {
                string seatNumber = PlayerGameObjects[i].transform.FindChild("playernumber").GetComponent<Text>().text;

                if (seatNumber == playerNO)
                {
					if(PlayerPrefs.GetString("IsSoundOn")=="true"){
						SoundManageSource.PlayOneShot (clip_pack);
					}

                    showNotPlayingOrPackUI();

                    packed_ID = i;
                    string seatPlayerID = PlayerGameObjects[i].transform.FindChild("playerID").GetComponent<Text>().text;
                    // An empty playerID label is skipped before int.Parse.
                    if (!string.IsNullOrEmpty(seatPlayerID) && !playersWhoHavePacked.Contains(int.Parse(seatPlayerID)))
                    {
                        playersWhoHavePacked.Add(int.Parse(seatPlayerID));
                        totalPlayersInGame = playersCurrentlyPlaying.Count - playersWhoHavePacked.Count;

                    }

                    timerCircle[i].SetActive(false);
					timerCircle [i].GetComponent<Image> ().fillAmount = 0f;
					timerCircle [i].GetComponent<Image> ().color = new Color (0f, 1f, 0f, 0.5f);
                    playerGamePropPackOrSeen[i].SetActive(true);
                    playerGamePropPackOrSeen[i].transform.GetChild(0).GetComponent<Text>().text = "Pack";
                    DarkOverlayForPack[i].SetActive(true);
                    totalPlayersInGame = playersCurrentlyPlaying.Count - playersWhoHavePacked.Count;
                    // With one player left the hand ends. TimeToResetGame is scheduled once for
                    // each player still in, which is a single call when exactly one remains.
                    if (totalPlayersInGame <= 1) {
                        isGameOver = true;
                        for (int j = 0; j < playersCurrentlyPlaying.Count; j++) {
                            if (!playersWhoHavePacked.Contains (playersCurrentlyPlaying [j])) {
                                Invoke ("TimeToResetGame", 2f);
                            }
                        }
                    }

                    break;
                }
            }

            if (!isGameOver)
            {
                CheckWhichPlayerTurnFunction(playerID, false, PlayerGameObjects[dealerIndex <= PlayerGameObjects.Length - 1 ? dealerIndex : 0].GetComponent<PlayerData>().playerid);
            }

            if (packed_ID > 0)
            {
                yield return new WaitForSeconds(5f);
                foreach (Transform t in cardParent.transform)
                {
                    if (t.GetComponent<CardProperties>().whichPlayerHaveThisCard == int.Parse(playerNO))
                    {
                        t.GetComponent<Image>().sprite = CardBack;
                    }
                }
            }

            yield return new WaitForSeconds(5.0f);
            packedCall = false;
        }
    }

    /// <summary>
    /// Fills the ring of the seat whose playernumber label shows whichPlayersTurn, or seat 0 when
    /// none matches. Adding deltaTime / 30 per frame fills it in 30 s. Only a full ring on seat 0,
    /// the local player, calls PackButtonClick; other rings just stay full.
    /// </summary>
    void TimerOfPlayer() {
        MyDebug.Log("Timer " + whichPlayersTurn);
        int index = 0;
        for (int i = 0; i < 5; i++ )
        {
            string seatNumber = PlayerGameObjects[i].transform.FindChild("playernumber").GetComponent<Text>().text;
            if (seatNumber == whichPlayersTurn.ToString())
            {
                index = i;
                break;
            }
        }
        

		timerCircle[index].GetComponent<Image>().fillAmount += Time.deltaTime / 30f;
        if (timerCircle[index].GetComponent<Image>().fillAmount >= 1f )
        {
            if (index == 0)
            { 
                    PackButtonClick();
            }
        }
    }
    /// <summary>
    /// Schedules the reset 2 s later.
    /// </summary>
    void CheckWinner()
    {

        Invoke("TimeToResetGame", 2f);
    }
    /// <summary>
    /// Ends the hand as a show does: the last seat still in, when the others packed, is shown as
    /// the winner, and the table is cleared 6 s later.
    /// </summary>
    public void TimeToResetGame()
    {
        // List.Find returns 0, the default int, when no table qualifies. Table IDs start at 1, so
        // lastIn > 0 means a last player was found.
        int lastIn = listOfTableIDS.Find(i => playersCurrentlyPlaying.Contains(tableIDToPhotonIDDic[i]) && !playersWhoHavePacked.Contains(tableIDToPhotonIDDic[i]));
        if (totalPlayersInGame <= 1 && lastIn > 0) ShowWinner(lastIn, winnerCards);
        Invoke("FinishingUpTheGame", 6f);
    }
    public void StartNextRound()
    {
    }
    /// <summary>
    /// Clears the folds, per-round counters and buttons while keeping the pot and the players, and
    /// starts the next round 3 s later.
    /// </summary>
    void FinishingUpTheRound()
    {
        SoundManageSource.Stop();
        playersWhoHavePacked.Clear();
        showNotMyTurnUI();
        UIManager._instance.downMenuPlaying.SetActive(false);
        UIManager._instance.downMenuIdle.SetActive(true);
        for (int i = 0; i < 5; i++)
        {
            timerCircle[i].GetComponent<Image>().fillAmount = 0f;
        	timerCircle [i].GetComponent<Image> ().color = new Color (0f, 1f, 0f, 0.5f);
        	this.t = 0.0f;
		}

        totalCardsDistributed = 0;
        seatIndex = 0;
        whichPlayersTurn = 0;
        roundOver = false;

        UIManager._instance.showButton.SetActive(false);
        shouldShowShowButton = false;

        UIManager._instance.blindButton.SetActive(true);
        UIManager._instance.CheckchaalButton.transform.FindChild("Done").GetComponent<Toggle>().isOn = false;
        UIManager._instance.CheckblindButton.transform.FindChild("Done").GetComponent<Toggle>().isOn = false;
        UIManager._instance.CheckpackButton.transform.FindChild("Done").GetComponent<Toggle>().isOn = false;
        Invoke("StartNewRound", 3f);
    }
    /// <summary>
    /// Tears the table down after a hand. It clears the SelectWinner latch, every seat's win
    /// effects and labels, the dealt cards and the chip stack. A player who can no longer pay the
    /// boot leaves to the menu with a scene reload; otherwise the stake, pot and hand flags return
    /// to their boot values for the next StartingGame.
    /// </summary>
    void FinishingUpTheGame()
    {
		MyDebug.Log ("finishing up the game: ");
        SoundManageSource.Stop();
        PlayerPrefs.SetInt("SelectWinner", 0);

        showNotMyTurnUI();
        UIManager._instance.downMenuPlaying.SetActive(false);
        UIManager._instance.downMenuIdle.SetActive(true);

        for (int i = 0; i < 5; i++)
        {
            timerCircle[i].GetComponent<Image>().fillAmount = 0f;
        	timerCircle [i].GetComponent<Image> ().color = new Color (0f, 1f, 0f, 0.5f);
        	t = 0.0f;
            timerCircle[i].SetActive(false);

            winnerGameObjects[i].SetActive(false);
            WinningParticle[i].SetActive(false);
            playerWinCards[i].SetActive(false);
            foreach (Transform particle in WinningParticle [i].transform) {
				particle.gameObject.SetActive (false);
				particle.gameObject.GetComponent<ParticleSystem>().Stop ();
			}
            LastChaalObjcts[i].SetActive(false);

            PlayerGameObjects[i].transform.localScale = new Vector3(1.1f, 1.1f, 1);
            hammerObjects[i].SetActive(false);

            winnerGameObjects[i].transform.parent.GetComponent<PlayerData>().StopWinParticles();
        }



        for (int i = 0; i < cardParent.transform.childCount; i++)
        {
            Destroy(cardParent.transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < 5; i++)
        {
            playerGamePropPackOrSeen[i].SetActive(false);
            playerGamePropPackOrSeen[i].transform.GetChild(0).GetComponent<Text>().text = string.Empty;
        }

        // Destroy waits until the end of the frame, so this loop sees an unchanged list of
        // children.
        foreach( Transform t in PotOfChips.transform )
        {
            if (t.name.Contains("updatedChips_"))
            {
                Destroy(t.gameObject);
            }
        }

    // Checked against the server balance; a player below one boot leaves instead of starting
    // another hand.
    if (WebServiceData._webInstance.userJSON.userChips < startingBootAmount)
    {
        LeaveLobbyFromGameplayAndGoToMainMenu12();
    }
    else
    {
			blindCount = 0;
			chip_incre = 1;
			chips_index = 0;
			Chips_ypos = 35f;
			thisGamePotAmount = 0;
			isCardDistributed = false;

			playersWhoHavePacked.Clear();
			playersWhoHaveLeftTheGame.Clear();
			UIManager._instance.CheckchaalButton.transform.FindChild("Done").GetComponent<Toggle>().isOn = false;
			UIManager._instance.CheckblindButton.transform.FindChild("Done").GetComponent<Toggle>().isOn = false;
			UIManager._instance.CheckpackButton.transform.FindChild("Done").GetComponent<Toggle>().isOn = false;

			currentStakeType = StakeType.Single;
			currentStakeAmount = startingBootAmount;
			myStakeAmount = startingBootAmount;
			isChaalClicked = false;
			isPackClicked = false;
			PotOfChips.SetActive(true);

			chips.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = string.Empty;
			UIManager._instance.betAmountText.text = startingBootAmount.ToString();
			totalCardsDistributed = 0;
			seatIndex = 0;
			whichPlayersTurn = 0;
			roundOver = false;
			hasSeenCards = false;
			UIManager._instance.showButton.SetActive(false);
			shouldShowShowButton = false;
			UIManager._instance.blindButton.SetActive(true);

    }
    }

    /// <summary>
    /// Returns to the menu after a kick for missed turns, without reloading the scene.
    /// </summary>
    public void LeaveLobbyFromGameplayAndGoToMainMenu()
    {
        for (int i = 0; i < cardParent.transform.childCount; i++)
        {
            Destroy(cardParent.transform.GetChild(i).gameObject);
        }
        isGameStarted = false;
        totalCardsDistributed = 0;
        seatIndex = 0;
        whichPlayersTurn = 0;
        roundOver = false;

        mainCanvas.SetActive(false);
        XMLParser.instance.startBGmusic();
        gameStartingMenu.SetActive(true);
        EnablePopUp("You got kicked out of room for missing your turn!!!");
    }

    /// <summary>
    /// Leaves through a full scene reload. isLeaveLobby is set to 1 here and back to 0 by
    /// PlayAsGuest and PlayAsFacebook; the server detail is updated first when the web instance
    /// exists.
    /// </summary>
    public void LeaveLobbyFromGameplayAndGoToMainMenu12()
    {
        for (int i = 0; i < cardParent.transform.childCount; i++)
        {
            Destroy(cardParent.transform.GetChild(i).gameObject);
        }
        isNetworkCheck = false;
        isGameStarted = false;
        totalCardsDistributed = 0;
        seatIndex = 0;
        whichPlayersTurn = 0;
        roundOver = false;
        PlayerPrefs.SetInt("isLeaveLobby", 1);

        mainCanvas.SetActive(false);
        XMLParser.instance.startBGmusic();
        LoadingPanel.SetActive(true);
        gameStartingMenu.SetActive(true);
        menuMenuPanel.SetActive(false);
        if( WebServiceData._webInstance != null ) {
        	WebServiceData._webInstance.UpdatePlayerDetail( 0, "XYZ" );
        }
        Application.LoadLevel(Application.loadedLevel);
	}

    public void LeaveLobbyManually()
    {
        
        
    }

    void RemoveMyIDFromRoom(int ID)
    {
        playersInRoom.Remove(ID);
    }

    /// <summary>
    /// Sets the text and shows the popup. Cancelling a pending EnablePopUp keeps an older scheduled
    /// popup from replacing this one.
    /// </summary>
    public void ShowPopUpDialogue(string dialogue)
    {
        CancelInvoke("EnablePopUp");
        dialoguePopUp.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = dialogue;

        EnablePopUp(dialogue);
    }

    /// <summary>
    /// Cancelling the pending hide gives each popup its full 2 s, however soon it follows the last
    /// one.
    /// </summary>
    public void EnablePopUp(string whatToWrite)
    {
        CancelInvoke("DisablePopUp");
        dialoguePopUp.SetActive(true);
        dialoguePopUp.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = whatToWrite;

        Invoke("DisablePopUp", 2f);

    }

    /// <summary>
    /// Hides the popup and switches downMenu to entry 1.
    /// </summary>
    void DisablePopUp()
    {
        dialoguePopUp.SetActive (false);
	_instance.downMenu [1].SetActive(true);
	_instance.downMenu [0].SetActive(false);
    }

    /// <summary>
    /// Names a player by ID, using Guest plus the ID when the name is empty. The slot is
    /// CardScript.playerPos[ID - 1] - 1: ID 3 with playerPos[2] equal to 4 writes slot 3.
    /// </summary>
    void UpdateNamesInAllClients( int userPhotonID, string userFBName )
    {
        if (userFBName == null || userFBName == string.Empty)
        {
            userFBName = "Guest" + userPhotonID;
        }
        
        userNamesString[CardScript._instance.playerPos[userPhotonID - 1] - 1] = userFBName;
        playerNames[CardScript._instance.playerPos[userPhotonID - 1] - 1].text = userNamesString[CardScript._instance.playerPos[userPhotonID - 1] - 1];
    }

    /// <summary>
    /// Uses the same slot rule as UpdateNamesInAllClients. With an ID, the picture is downloaded
    /// and its lower-left 200 × 200 pixels become the sprite; either way the image is made fully
    /// opaque.
    /// </summary>
    IEnumerator UpdateProfilePicInAllClients( int userPhotonID, string userFBID )
    {
        userIDs[CardScript._instance.playerPos[userPhotonID - 1] - 1] = userFBID;
        if (userFBID != null && userFBID != string.Empty)
        {

			WWW www = new WWW("http://graph.facebook.com/" + userFBID+"/picture?type=large");

            yield return www;
			playerProfilePics[CardScript._instance.playerPos[userPhotonID - 1] - 1].sprite = Sprite.Create(www.texture, new Rect(0, 0, 200, 200), new Vector2());
        }
		playerProfilePics[CardScript._instance.playerPos[userPhotonID - 1] - 1].color = new Color(1f, 1f, 1f, 1f);
    }

    /// <summary>
    /// Derives the stake from the base: a blind player pays the base and a seen one double, capped
    /// at 2 × maxChaal unless the table shows No Limit. Example with maxChaal 500: a seen base of
    /// 300 gives 600, while a base of 600 gives 1200, held to 1000.
    /// </summary>
    void UpdateStakeAmountText()
    {

        if (hasSeenCards)
        {
            myStakeAmount = currentStakeAmount * 2;
            if (maxChaalText.text != "No Limit" && myStakeAmount >= RandomMatchmaker._instance.maxChaal * 2)
            {
                myStakeAmount = RandomMatchmaker._instance.maxChaal * 2;
            }

            UIManager._instance.betAmountText.text = convertToLacsAndCroresChaal(myStakeAmount);

        }
        else
        {
            myStakeAmount = currentStakeAmount;
            UIManager._instance.betAmountText.text = convertToLacsAndCroresChaal(myStakeAmount);

        }


        // A stake above myMoney hides the show button.
        if (myMoney < myStakeAmount)
        {
            UIManager._instance.DisableHideShowButton();
        }

    }

    /// <summary>
    /// Doubles the base stake during the local turn, which shows as the pack button being up.
    /// </summary>
    public void OnIncreaseBetButton()
    {
        
		// On no-limit tables the base doubles only while the resulting stake stays under the
		// chips. The blind test compares double the stake with the chips; the seen test compares
		// four times the base, since a seen player pays twice the base. Example: 10,000 chips,
		// seen, base 2000: 8000 < 10,000, so the base becomes 4000 and the stake 8000.
		if (TableChangeIDs.instance.nolimit.Contains ("NOLIMIT")||TableChangeIDs.instance.nolimit.Contains ("VVIP")) {
			if (UIManager._instance.packButton.gameObject.activeSelf) 
			{
				if (maxChaalText.text != "No Limit" && myStakeAmount >= WebServiceData._webInstance.userJSON.userChips)
				{
					if (hasSeenCards)
					{
						myStakeAmount = RandomMatchmaker._instance.maxChaal * 2;
					}
					else
					{
						myStakeAmount = RandomMatchmaker._instance.maxChaal;
					}
				}
				else
				{
					if (!hasSeenCards)
					{
						if (myStakeAmount * 2 < WebServiceData._webInstance.userJSON.userChips)
						{
							currentStakeAmount *= 2;

						}
					}
					else
					{
						if (currentStakeAmount * 4 < WebServiceData._webInstance.userJSON.userChips)
						{
							currentStakeAmount *= 2;

						}
					}
				}
				UpdateStakeAmountText();
			}
		} else {
        // Limit tables allow one doubling per turn, from Single to Double. A blind base doubles
        // only while twice the stake stays under maxChaal; a seen base always doubles, and
        // UpdateStakeAmountText then caps it.
        if (UIManager._instance.packButton.gameObject.activeSelf && currentStakeType == StakeType.Single)
        {
            if (maxChaalText.text != "No Limit" && myStakeAmount >= RandomMatchmaker._instance.maxChaal)
            {
                if (hasSeenCards)
                {
                    myStakeAmount = RandomMatchmaker._instance.maxChaal * 2;
                }
                else
                {
                    myStakeAmount = RandomMatchmaker._instance.maxChaal;
                }
            }
            else
            {
                UIManager._instance.incAmountButton.GetComponent<Image>().sprite = UIManager._instance.incAmountButtonGray;
                UIManager._instance.decAmountButton.GetComponent<Image>().sprite = UIManager._instance.decAmountButtonSprite;
                if (!hasSeenCards)
                {
                    if (myStakeAmount * 2 < RandomMatchmaker._instance.maxChaal)
                    {
                        currentStakeAmount *= 2;

                    }
                }
                else
                {
                    currentStakeAmount *= 2;

                }
            }
            currentStakeType = StakeType.Double;
            UpdateStakeAmountText();
        }
		}
	
    }

    /// <summary>
    /// Halves the base stake during the local turn.
    /// </summary>
    public void OnDecreaseBetButton()
    {

		if (TableChangeIDs.instance.nolimit.Contains ("NOLIMIT")||TableChangeIDs.instance.nolimit.Contains ("VVIP")) {
			if (UIManager._instance.packButton.gameObject.activeSelf)
			{
				// No-limit tables floor the halved base by room type: 10,000,000 for 6, 2,500,000
				// for 5, 1,000,000 for 3 and 10,000 for 2, greying the button at the floor. The
				// base then never drops below the last base paid. Example in room 5: 4,000,000
				// halves to 2,000,000 and is raised to 2,500,000.
				currentStakeAmount  /= 2;
				UIManager._instance.incAmountButton.GetComponent<Image>().sprite = UIManager._instance.incAmountButtonSprite;
					if (joinedRoomType == 6) {
						if (currentStakeAmount < 10000000) {
							UIManager._instance.decAmountButton.GetComponent<Image>().sprite = UIManager._instance.decAmountButtonGray;
							currentStakeAmount = 10000000;
						} else {
							UIManager._instance.decAmountButton.GetComponent<Image>().sprite = UIManager._instance.decAmountButtonSprite;
						}
					} else if (joinedRoomType == 5) {
						if (currentStakeAmount < 2500000) {
							UIManager._instance.decAmountButton.GetComponent<Image>().sprite = UIManager._instance.decAmountButtonGray;
							currentStakeAmount = 2500000;
						} else {
							UIManager._instance.decAmountButton.GetComponent<Image>().sprite = UIManager._instance.decAmountButtonSprite;
						}
					} else if (joinedRoomType == 3) {
						if (currentStakeAmount < 1000000) {
							UIManager._instance.decAmountButton.GetComponent<Image>().sprite = UIManager._instance.decAmountButtonGray;
							currentStakeAmount = 1000000;
						} else {
							UIManager._instance.decAmountButton.GetComponent<Image>().sprite = UIManager._instance.decAmountButtonSprite;
						}
					} else if (joinedRoomType == 2) {
						if (currentStakeAmount < 10000) {
							UIManager._instance.decAmountButton.GetComponent<Image>().sprite = UIManager._instance.decAmountButtonGray;
							currentStakeAmount = 10000;
						} else {
							UIManager._instance.decAmountButton.GetComponent<Image>().sprite = UIManager._instance.decAmountButtonSprite;
						}
					}

				if (currentStakeAmount < _stakeamountupdate) {
					currentStakeAmount = _stakeamountupdate;
				}
            UpdateStakeAmountText();
        }
		} else {
        // Limit tables only undo a doubling, from Double back to Single; from Single the button is
        // just greyed.
        if (UIManager._instance.packButton.gameObject.activeSelf && currentStakeType == StakeType.Double)
        {
		UIManager._instance.decAmountButton.GetComponent<Image>().sprite = UIManager._instance.decAmountButtonGray;
                  UIManager._instance.incAmountButton.GetComponent<Image>().sprite = UIManager._instance.incAmountButtonSprite;

            currentStakeAmount /= 2;

                currentStakeType = StakeType.Single;
                UpdateStakeAmountText();
            }
            else
            {
                UIManager._instance.decAmountButton.GetComponent<Image>().sprite = UIManager._instance.decAmountButtonGray;
            }
        }
    }

    /// <summary>
    /// Hides the gameplay canvas and resumes the background music.
    /// </summary>
    public void CloseMainGameplayCanvas()
    {
        XMLParser.instance.startBGmusic();
        mainCanvas.SetActive(false);
    }

    #region Function For Starting Game
    public void StartCountDown()
    {
        Invoke("RepeatingCountDown", 1.0f);
    }

    public void RestartGame()
    {
    }
    void RepeatingCountDown()
    {
    }

    #endregion


    /// <summary>
    /// Pot format: values below 1,000,000 are grouped by thousands, larger ones go to lakhs or
    /// crores. 999,999 gives 999,999 and 2,500,000 gives 25L.
    /// </summary>
    public string AddCommasOrConvertToLAndCr1(long value)
    {
        string temp = string.Empty;
		if (value < 1000000L) {
			temp = addCommasToValue(value);
		} else {
			temp = convertToLacsAndCrores(value);
		}

        return temp;
    }

	/// <summary>
	/// Values below 100 are printed as they are; from 100 they go through
	/// convertToLacsAndCroresChaal.
	/// </summary>
	string AddCommasOrConvertToLAndCrChaal(long value)
	{
		string temp = string.Empty;
		if (value < 100L) {
			temp = addCommasToValue(value);
		} else {
			temp = convertToLacsAndCroresChaal(value);
		}

		return temp;
	}

	/// <summary>
	/// Chaal format: unchanged below 100,000, lakhs below 10,000,000 and crores above, rounded to
	/// two places. 250,000 gives 2.5L and 35,000,000 gives 3.5Cr. From about 100,000 crores the
	/// crore figure is divided again by 100,000 and shown as L Cr, so 2 × 10^12 gives 2L Cr.
	/// </summary>
	string convertToLacsAndCroresChaal(long value) {
		if (value < 100000L) {
			return value.ToString ();
		}

		string temp = string.Empty;
		//convert in LACS
		if (value < 10000000L) {
			double valueInLacs = value / 100000.0;
			valueInLacs = System.Math.Round (valueInLacs, 2);
			temp = valueInLacs + "L";
		} else {
			double valueInCrores = value / 10000000.0;
			valueInCrores = System.Math.Round (valueInCrores, 2);
			if (valueInCrores > 99999 && valueInCrores < 10000000) {
				valueInCrores = valueInCrores / 100000;
				valueInCrores = System.Math.Round (valueInCrores, 2);
				temp = valueInCrores + "L Cr";
			} else {
				temp = valueInCrores + "Cr";
			}
		}
		return temp;
	}

    /// <summary>
    /// Same rule as AddCommasOrConvertToLAndCr1, used for the seat money labels.
    /// </summary>
    private string AddCommasOrConvertToLAndCr(long value)
    {
        string temp = string.Empty;
		if (value < 1000000L) {
			temp = addCommasToValue(value);
		} else {
			temp = convertToLacsAndCrores(value);
		}

        return temp;
    }

    /// <summary>
    /// Like the chaal format, but values under 1,000,000 stay plain, so 250,000 prints as 250000
    /// here. Lakhs start at 1,000,000; 2,500,000 gives 25L.
    /// </summary>
    private string convertToLacsAndCrores(long value)
    {
        if (value < 1000000)
        {
            return value.ToString();
        }
        string temp = string.Empty;
        //convert in LACS
        if (value < 10000000)
        {
            double valueInLacs = value/100000.0;
			valueInLacs = System.Math.Round (valueInLacs, 2);
            temp= valueInLacs+"L";
		} else {
			double valueInCrores = value/10000000.0;
			valueInCrores = System.Math.Round (valueInCrores, 2);
			if (valueInCrores > 99999 && valueInCrores < 10000000) {
				valueInCrores = valueInCrores / 100000;
				valueInCrores = System.Math.Round (valueInCrores, 2);
				temp = valueInCrores + "L Cr";
			} else {
				temp = valueInCrores + "Cr";
			}
        }
        return temp;
    }

    /// <summary>
    /// Groups digits by thousands. Each pass stores the low three digits in groups[i] and continues
    /// with the quotient. 1234567 gives "1,234,567" and 1005 gives "1,005", with zero groups padded
    /// to three digits. The arrays hold three groups, so values must stay below 10^12.
    /// </summary>
    private string addCommasToValue( long value ) {
		if( value < 1000 ) {
			return value + "";
		}

		int[] quotients = new int[ 3 ];
		int[] groups = new int[ 3 ];

		int i = 0;
		while( value >= 1000 ) {
			quotients[ i ] = (int)(value / 1000);
			groups[ i ] = (int)(value % 1000);
			value = (int) (value / 1000);
			i++;
		}

		int maxIndex = i - 1;

		string temp = quotients[ maxIndex ] + "";
		for( i = maxIndex; i >= 0; i-- ) {
			if( groups[ i ] == 0 ) {
				temp += ",000";
				continue;
			}else if(groups[i]<10){
				temp += ",00" + groups[ i ];
				continue;
			
			} else if (groups[i]>=10 && groups[i]<100){
				temp += ",0" + groups[ i ];
				continue;
			
			}
			temp += "," + groups[ i ];
		}

		return temp;
	}

    /// <summary>
    /// Joins each argument's ToString with a trailing tab, logs the line and returns it; a null
    /// argument throws NullReferenceException.
    /// </summary>
    public static string Log(params object[] data)
    {
        System.Text.StringBuilder outPutString = new System.Text.StringBuilder();
        for (int i = 0; i < data.Length; i++)
        {
            outPutString.Append(data[i].ToString());
            outPutString.Append("\t");
        }

        string a = outPutString.ToString();
        MyDebug.Log(a);
        return a;
    }

    /// <summary>
    /// Closes the selection popup and shows the pot again once a variation has been picked.
    /// </summary>
    public void variationSelected( int num ) {
        variationSelectionPopup.SetActive(false);
		_instance.IsAnimateorNot = false;
		PotOfChips.SetActive (true);
    }

    /// <summary>
    /// Maps the picked number 1 to 8 to the variation name that GenerateCards,
    /// BlindOrChaalButtonClick, the winner comparison and the turn UI test; other numbers keep the
    /// current name. Dealing then starts 1 s later, where StartingGame waits 5 s on normal tables.
    /// </summary>
    public void variationEffectinAll(int num) {
        if (num == 1)
        {
            currentVariation = "MUFLIS";
        }
        else if (num == 2)
        {
            currentVariation = "AK47";
        }
        else if (num == 3)
        {
            currentVariation = "999";
        }
        else if (num == 4)
        {
            currentVariation = "FACEOFF";
        }
        else if (num == 5)
        {
            currentVariation = "BOOT";
        }
        else if (num == 6)
        {
            currentVariation = "LARGEJOKER";
        }
        else if (num == 7)
        {
            currentVariation = "SMALLJOKER";
        }
        else if (num == 8)
        {
            currentVariation = "INOUT";
        }

        variation_lbl.SetActive(true);
        variation_lbl.transform.GetChild(0).GetComponent<Text>().text = currentVariation;
        GenerateCards();
        Invoke("Distribute1Card",1.0f);
        Invoke("SetTotalPlayersInGame", 1.0f);

        for (int i = 0; i < 5; i++)
        {
            othervariation_lbl[i].SetActive(false);
        }
    }

    /// <summary>
    /// Opens the Android share sheet through AndroidSocialGate with a fixed title, message and
    /// store address.
    /// </summary>
    public void sharingBtn()
    {
        AndroidSocialGate.StartShareIntent("Global Teen Patti", "Play With Me", "https://play.google.com/store/apps/details?id=com.example.teenpatti");
    }
}
