using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using LitJson;

/// <summary>
/// The lobby's three-card table. Seat 0 of teenpattiplayers is the local player; the other seats
/// follow the server's sitting order. Server messages (TeenPattiServer.Messages.cs) arrive through the
/// actions and handlers below, which hand each one on to the seat whose player id matches; the
/// table-level state (pot, boot, stake and its limits, variation, KaalaJaadu) lives here.
/// </summary>
public class GamePlayThreeCard : TargetBaseViewer<GamePlayThreeCard>
{
	public List<TeenPattiPlayer> teenpattiplayers = new List<TeenPattiPlayer>();
	public List<GameObject> animatedobjects = new List<GameObject>();
	public GameObject potobject;
	public GameObject shareobject;
	public Button dealbtn;
	public Toggle watchtoggle;
	/// <summary>
	/// "KaalaJaadu" or "Bajrangi" while that variation runs, else empty; the seats read it every frame.
	/// </summary>
	public string kalajadutext = string.Empty;
	public bool isShoeSelected = false;
	public bool isWinnerOperation = false;

	public Action rejoinaction = ()=>{};
	public Action<string> turnaction = (a)=>{};
	public Action<string> tableamountaction = (a)=>{};
	public Action<string,string> playercardaction = (a,b)=>{};
	public Action<string,string> takeshowanimaction = (a,b)=>{};
	public Action<string,string,string> gamewinneraction = (a,b,c)=>{};
	public Action<int> gamestartend = (a)=>{};
	public Action<string,string> chaalsimulate = (a,b)=>{};
	public Action<string,string,string> bootamountaction = (a,b,c)=>{};
	public Action<string,string> animationorder = (a,b)=>{};

	[SerializeField] private Button chaalbtn, packbtn, showbtn, sideshowbtn, plusbtn, minusbtn, shoebtn, hammerbtn, menubtn, infobtn, hundredbonusbtn;
	[SerializeField] private Button muflisbtn, ak47btn, tripleninebtn, faceoffbtn, tenxbtn, highjokerbtn, lowjokerbtn, inoutbtn, kaalajaadubtn, bajrangibtn, inbtn, outbtn;
	[SerializeField] private TextMeshProUGUI pottext, boottext, blindchaaltext, chaalamounttext, handtext, variationtext, kaalajaadutimertext, hammertext, shoestext, sharetext, nolimitcounttext;
	[SerializeField] private GameObject variationpanel, inoutpanel, idlepanel, nextroundobject, loaderobject, hundredloader;
	[SerializeField] private TeenPattiRules teenpattirules;

	public bool isMyTurn = false;
	public string currentgameid = string.Empty;
	//Stake of the chaal/blind button, its minimum this turn and the table's limits (0 = no limit).
	public decimal currentchaal = 0, minchaal = 0, maxchaal = 0, maxblind = 0, maxpot = 0;
	//Hammers and shoes one throw costs at this table type.
	public int hammercost = 1, shoecost = 1;

	protected override void Awake()
	{
		base.Awake();
		chaalbtn.onClick.AddListener(ChaalOperation);
		packbtn.onClick.AddListener(PackOperation);
		showbtn.onClick.AddListener(ShowOperation);
		sideshowbtn.onClick.AddListener(SideShowOperation);
		plusbtn.onClick.AddListener(PlusOperation);
		minusbtn.onClick.AddListener(MinusOperation);
		shoebtn.onClick.AddListener(ShoeOperation);
		hammerbtn.onClick.AddListener(HammerOperation);
		menubtn.onClick.AddListener(MenuOperation);
		dealbtn.onClick.AddListener(DealOperation);
		infobtn.onClick.AddListener(()=>Singleton<Displayer>.Instance.Display(typeof(TableInfoPage)));
		hundredbonusbtn.onClick.AddListener(HundredBonusOperation);
		muflisbtn.onClick.AddListener(()=>PanelSendOperation(TeenPattiServer.instance.SendMuflisVariation,variationpanel));
		ak47btn.onClick.AddListener(()=>PanelSendOperation(TeenPattiServer.instance.SendAK47Variation,variationpanel));
		tripleninebtn.onClick.AddListener(()=>PanelSendOperation(TeenPattiServer.instance.SendTripleNineVariation,variationpanel));
		faceoffbtn.onClick.AddListener(()=>PanelSendOperation(TeenPattiServer.instance.SendFaceOffVariation,variationpanel));
		tenxbtn.onClick.AddListener(()=>PanelSendOperation(TeenPattiServer.instance.SendTenXBootVariation,variationpanel));
		highjokerbtn.onClick.AddListener(()=>PanelSendOperation(TeenPattiServer.instance.SendHighJoker,variationpanel));
		lowjokerbtn.onClick.AddListener(()=>PanelSendOperation(TeenPattiServer.instance.SendLowJokerVariation,variationpanel));
		inoutbtn.onClick.AddListener(()=>PanelSendOperation(TeenPattiServer.instance.SendInOutVariation,variationpanel));
		kaalajaadubtn.onClick.AddListener(()=>PanelSendOperation(TeenPattiServer.instance.SendKaalaJaaduOperation,variationpanel));
		bajrangibtn.onClick.AddListener(()=>PanelSendOperation(TeenPattiServer.instance.SendBajrangiOperation,variationpanel));
		inbtn.onClick.AddListener(()=>PanelSendOperation(TeenPattiServer.instance.SendInOperation,inoutpanel));
		outbtn.onClick.AddListener(()=>PanelSendOperation(TeenPattiServer.instance.SendOutOperation,inoutpanel));

		rejoinaction += RejoinOperation;
		turnaction += TurnOperation;
		tableamountaction += TableAmountOperation;
		playercardaction += PlayerCardOperation;
		takeshowanimaction += TakeShowAnimOperation;
		gamewinneraction += GameWinnerOperation;
		gamestartend += GameStartEndOperation;
		chaalsimulate += ChaalSimulateOperation;
		bootamountaction += BootAmountOperation;
		animationorder += AnimationOrderOperation;
	}

	void Start()
	{
		SetSeatDatas();
		if(teenpattiplayers.Count==0)
			return;
		// Only the local seat shows the accept/cancel panel of a side show asked of it.
		teenpattiplayers[0].sideshowacceptaction += SideShowAcceptOperation;
		teenpattiplayers[0].mainplayerseebtn.GetComponent<Button>().onClick.AddListener(SeeOperation);
	}

	protected override void Show(GamePlayThreeCard page)
	{
		base.Show(this);
		SetSeatDatas();
		teenpattirules.players = teenpattiplayers;
		teenpattiplayers[0].playerdata.uniqueid = MyId;
		bool isprivate = (TeenPattiServer.instance.currentTablename ?? string.Empty).Contains("PRIVATE");
		shareobject.SetActive(isprivate);
		if(isprivate)
		{
			sharetext.SetText(TeenPattiServer.instance.pvttableid);
		}
		dealbtn.gameObject.SetActive(true);
		handtext.SetText(string.Empty);
		SetButtons(false);
		UpdateHammerShoesText();
	}

	/// <summary>
	/// The seats' per-frame work runs from the table, only while it is shown.
	/// </summary>
	void Update()
	{
		if(!hidedobject.activeSelf)
			return;
		teenpattiplayers.ForEach(x=>x.ControlUpdate());
	}

	void FixedUpdate()
	{
		if(!hidedobject.activeSelf)
			return;
		teenpattiplayers.ForEach(x=>x.FUpdate());
		animatedobjects.RemoveAll(x=>x==null);
	}

	// The seats are this table's; the engine serializes a seat's TPPlayerData as an object, a seat
	// made in code starts without one.
	void SetSeatDatas()
	{
		teenpattiplayers.ForEach(x=>{ x.gptc = this; x.gp = this; x.playerdata = x.playerdata ?? new TPPlayerData(); });
	}

	#region Helpers
	string MyId
	{
		get
		{
			return PlayerProfile.Instance.teenpattiserverplayer.uniqueid;
		}
	}

	bool IsMine(string playerid)
	{
		return !string.IsNullOrEmpty(playerid) && MyId.Equals(playerid);
	}

	/// <summary>
	/// The seat of a player id: the local player always sits at seat 0.
	/// </summary>
	TeenPattiPlayer GetPlayer(string playerid)
	{
		if(string.IsNullOrEmpty(playerid))
			return null;
		if(IsMine(playerid))
		{
			teenpattiplayers[0].playerdata.uniqueid = playerid;
			return teenpattiplayers[0];
		}
		return teenpattiplayers.Find(x=>x.playerdata!=null && x.playerdata.uniqueid.Equals(playerid));
	}

	void PlaySound(string state)
	{
		SoundPage soundpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
		EventSender.SendEvent(soundpage.playsoundbystate, state);
	}

	void PopupMessage(string message)
	{
		Singleton<Displayer>.Instance.Display(typeof(PopupPanelPage));
		PopupPanelPage popup = Singleton<Displayer>.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
		popup.PassMessage(message);
	}

	List<StandardCard> BuildCards(List<string> cardnames)
	{
		return cardnames.Select(x=>new StandardCard(TeenPattiUtils.getCardSuitByName(x),TeenPattiUtils.getCardRankByName(x),x.Contains("JOKER"))).ToList();
	}

	void ShowSeatCards(TeenPattiPlayer seat, string cards)
	{
		seat.CheckAndShowCard(TeenPattiUtils.getCards(cards));
	}

	/// <summary>
	/// Adds delta to the seat's chips and shows them; the local player's profile chips follow.
	/// </summary>
	void ChangeChips(TeenPattiPlayer seat, decimal delta)
	{
		decimal chips;
		decimal.TryParse(seat.playerdata.playerChipsAmount, out chips);
		seat.playerdata.playerChipsAmount = (chips + delta).ToString();
		seat.DataSet(seat.playerdata);
		if(seat == teenpattiplayers[0])
		{
			SyncChips(seat.playerdata.playerChipsAmount);
		}
	}

	void SyncChips(string chips)
	{
		decimal amount;
		if(!decimal.TryParse(chips, out amount))
			return;
		PlayerProfile.Instance.playerdb.MinusChips(PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value);
		PlayerProfile.Instance.playerdb.AddChips(amount);
		PlayerProfile.Instance.teenpattiserverplayer.chips = amount;
	}

	void UpdateHammerShoesText()
	{
		hammertext.SetText(PlayerProfile.Instance.teenpattiserverplayer.hammer.ToString());
		shoestext.SetText(PlayerProfile.Instance.teenpattiserverplayer.shoes.ToString());
	}

	/// <summary>
	/// The local hand's category from TeenPattiRules, shown once the player has seen the cards.
	/// </summary>
	void ShowHandCategory()
	{
		TeenPattiPlayer me = teenpattiplayers[0];
		if(!me.playerdata.isSeen || me.player_cards.Count<3)
		{
			handtext.SetText(string.Empty);
			return;
		}
		teenpattirules.players = teenpattiplayers;
		handtext.SetText(teenpattirules.OnTestMyCards(me.playerdata.uniqueid));
	}

	decimal ChaalLimit
	{
		get
		{
			return teenpattiplayers[0].playerdata.isSeen ? maxchaal : maxblind;
		}
	}

	//The stake doubles with plus up to the limit and cannot go under the turn's minimum.
	bool CanPlus
	{
		get
		{
			return ChaalLimit<=0 || currentchaal*2<=ChaalLimit;
		}
	}

	bool CanMinus
	{
		get
		{
			return currentchaal>minchaal;
		}
	}

	void SetButtons(bool isactive)
	{
		isMyTurn = isactive;
		foreach(Button b in new Button[]{chaalbtn,packbtn,showbtn,sideshowbtn,hammerbtn})
		{
			b.interactable = isactive;
		}
		UpdateChaalLabel();
	}

	void UpdateChaalLabel()
	{
		blindchaaltext.SetText(teenpattiplayers[0].playerdata.isSeen ? "Chaal" : "Blind");
		chaalamounttext.SetText(TeenPattiUtils.RuntimeChaalConversion(currentchaal));
		plusbtn.interactable = isMyTurn && CanPlus;
		minusbtn.interactable = isMyTurn && CanMinus;
	}

	void ClearAnimatedObjects()
	{
		animatedobjects.ForEach(x=>{ if(x!=null) Destroy(x); });
		animatedobjects.Clear();
	}

	void ResetWinnerOperation()
	{
		isWinnerOperation = false;
	}

	void HideIdlePanel()
	{
		idlepanel.SetActive(false);
	}
	#endregion

	#region Player taps
	void ChaalOperation()
	{
		PlaySound("button");
		if(!isMyTurn)
		{
			Debug.Log("Chaal refused: not your turn");
			return;
		}
		if(PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value<currentchaal)
		{
			Debug.Log("Chaal refused: not enough chips");
			RunOutOpen(PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value.ToString());
			return;
		}
		TeenPattiServer.instance.SendChaal();
		SetButtons(false);
	}

	void PackOperation()
	{
		PlaySound("button");
		TeenPattiServer.instance.SendPack();
		SetButtons(false);
	}

	void SeeOperation()
	{
		PlaySound("button");
		if(kalajadutext.Equals("KaalaJaadu") || teenpattiplayers[0].playerdata.isSeen)
		{
			Debug.Log("See refused");
			return;
		}
		TeenPattiServer.instance.SendSeenOperation();
	}

	void ShowOperation()
	{
		PlaySound("button");
		if(!isMyTurn)
		{
			Debug.Log("Show refused: not your turn");
			return;
		}
		TeenPattiServer.instance.SendShow();
		SetButtons(false);
	}

	void SideShowOperation()
	{
		PlaySound("button");
		if(!isMyTurn || !teenpattiplayers[0].playerdata.isSeen)
		{
			Debug.Log("Side show refused: only a seen player on his turn");
			return;
		}
		TeenPattiServer.instance.SendSideShow();
		SetButtons(false);
	}

	void PlusOperation()
	{
		PlaySound("button");
		if(!isMyTurn || !CanPlus)
		{
			Debug.Log("Plus refused: chaal limit " + ChaalLimit);
			return;
		}
		TeenPattiServer.instance.SendPlusOperation();
	}

	void MinusOperation()
	{
		PlaySound("button");
		if(!isMyTurn || !CanMinus)
		{
			Debug.Log("Minus refused: minimum chaal " + minchaal);
			return;
		}
		TeenPattiServer.instance.SendMinusOperation();
	}

	/// <summary>
	/// Arms the shoe; tapping a seat's profile then throws it (TeenPattiPlayer.PlayerProfileOperation).
	/// </summary>
	void ShoeOperation()
	{
		PlaySound("button");
		if(PlayerProfile.Instance.teenpattiserverplayer.shoes<shoecost)
		{
			PopupMessage("You have no shoes left");
			return;
		}
		isShoeSelected = true;
	}

	void HammerOperation()
	{
		PlaySound("button");
		if(PlayerProfile.Instance.teenpattiserverplayer.hammer<hammercost)
		{
			Singleton<Displayer>.Instance.Display(typeof(ForceSideShowPage));
			return;
		}
		if(!isMyTurn)
		{
			Debug.Log("Hammer refused: not your turn");
			return;
		}
		TeenPattiServer.instance.SendHammer();
		SetButtons(false);
	}

	//The server answers "TakeBackMenu", which opens the in-game menu.
	void MenuOperation()
	{
		PlaySound("button");
		TeenPattiServer.instance.SendBackMenuOperation();
	}

	void DealOperation()
	{
		PlaySound("button");
		RunOutOpen(PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value.ToString());
	}

	void HundredBonusOperation()
	{
		PlaySound("button");
		hundredloader.SetActive(true);
		TeenPattiServer.instance.SendHundredNoLimitBonus();
	}

	void PanelSendOperation(Action send, GameObject panel)
	{
		PlaySound("button");
		send();
		panel.SetActive(false);
	}

	void SideShowAcceptOperation(bool isaccept)
	{
		if(isaccept)
			TeenPattiServer.instance.SendAcceptShow();
		else
			TeenPattiServer.instance.SendCancelShow();
	}

	public void ShoesAnimateToPlayer(string targetid)
	{
		if(string.IsNullOrEmpty(targetid) || IsMine(targetid))
			return;
		TeenPattiServer.instance.SendShoeAnimation(targetid);
	}
	#endregion

	#region Actions
	//Back in a room after a (re)join: the server resends the seats; the local cards and stake are asked for.
	void RejoinOperation()
	{
		SetButtons(false);
		TeenPattiServer.instance.SendGetCardAndMinimumBetAmount();
	}

	void TurnOperation(string playerid)
	{
		TeenPattiPlayer turnplayer = GetPlayer(playerid);
		foreach(TeenPattiPlayer tp in teenpattiplayers)
		{
			tp.isPlayerTurn = tp == turnplayer;
		}
		if(turnplayer!=null)
		{
			EventSender.SendEvent(turnplayer.turnaction, true);
		}
		SetButtons(IsMine(playerid) && !teenpattiplayers[0].playerdata.IsPack);
	}

	void TableAmountOperation(string amount)
	{
		potobject.SetActive(true);
		pottext.SetText(TeenPattiUtils.AddCommasOrConvertToLAndCr(decimal.Parse(amount)));
	}

	/// <summary>
	/// A player's dealt cards: they are built on the seat and dealt face down one by one.
	/// </summary>
	void PlayerCardOperation(string playerid, string cards)
	{
		TeenPattiPlayer seat = GetPlayer(playerid);
		if(seat==null)
			return;
		seat.playerdata.actualcards = cards;
		seat.playerdata.waiting = false;
		seat.playerdata.isshowcard = false;
		seat.isCardLoaded = false;
		seat.OtherPlayerAssign(seat.playerdata);
		seat.CardCreate();
	}

	void TakeShowAnimOperation(string playerid, string targetid)
	{
		TeenPattiPlayer seat = GetPlayer(playerid), target = GetPlayer(targetid);
		if(seat==null || target==null || seat.isShow)
			return;
		seat.isShow = true;
		if(seat == teenpattiplayers[0])
			seat.MainShowAnimation(target.gameObject);
		else
			seat.ShowAnimation(target.gameObject);
	}

	/// <summary>
	/// The pot goes to the winner, whose chips grow by the amount; handname labels the hand.
	/// </summary>
	void GameWinnerOperation(string winnerid, string amount, string handname)
	{
		isWinnerOperation = true;
		CancelInvoke("ResetWinnerOperation");
		Invoke("ResetWinnerOperation",5f);
		SetButtons(false);
		TimerPause();
		TeenPattiPlayer winner = GetPlayer(winnerid);
		if(winner==null || winner.isWinner)
			return;
		winner.isWinner = true;
		winner.ResetWinner();
		winner.PotToPlayerAnimation(amount);
		EventSender.SendEvent(winner.winneraction, handname);
		ChangeChips(winner, decimal.Parse(amount));
		pottext.SetText(string.Empty);
	}

	//1 starts a round, 0 ends it.
	void GameStartEndOperation(int state)
	{
		if(state>0)
		{
			isWinnerOperation = false;
			potobject.SetActive(true);
			nextroundobject.SetActive(false);
		}
		else
		{
			SetButtons(false);
			TimerPause();
		}
	}

	void ChaalSimulateOperation(string playerid, string amount)
	{
		TeenPattiPlayer seat = GetPlayer(playerid);
		if(seat==null || seat.isChaalSimulate)
			return;
		seat.isChaalSimulate = true;
		seat.PlayerToPotAnimation(amount);
	}

	/// <summary>
	/// The boot a player pays into round gameid.
	/// </summary>
	void BootAmountOperation(string gameid, string playerid, string amount)
	{
		currentgameid = gameid;
		InitialBootAmount(amount);
		TeenPattiPlayer seat = GetPlayer(playerid);
		if(seat==null)
			return;
		seat.SetBootChaalAmount(amount, amount);
		ChangeChips(seat, -decimal.Parse(amount));
	}

	void AnimationOrderOperation(string playerid, string amount)
	{
		TeenPattiPlayer seat = GetPlayer(playerid);
		if(seat!=null)
		{
			seat.PlayerToPotAnimation(amount);
		}
	}
	#endregion

	#region Server handlers
	/// <summary>
	/// Seats the players in the server's order, turned so that the local player is seat 0.
	/// </summary>
	public void SittingOrder(List<string> order)
	{
		SetSeatDatas();
		int me = order.IndexOf(MyId);
		List<string> others = me<0 ? order : order.Skip(me+1).Concat(order.Take(me)).ToList();
		teenpattiplayers[0].playerdata.uniqueid = MyId;
		for(int i=1;i<teenpattiplayers.Count;i++)
		{
			TeenPattiPlayer seat = teenpattiplayers[i];
			string playerid = i-1<others.Count ? others[i-1] : string.Empty;
			if(!seat.playerdata.uniqueid.Equals(playerid))
			{
				seat.PivotHide();
				seat.playerdata = new TPPlayerData();
				seat.playerdata.uniqueid = playerid;
			}
		}
	}

	/// <summary>
	/// Players who sit out this round and wait for the next.
	/// </summary>
	public void PlayerSitOrder(List<string> playerids)
	{
		foreach(string playerid in playerids)
		{
			TeenPattiPlayer seat = GetPlayer(playerid);
			if(seat==null)
				continue;
			seat.playerdata.waiting = true;
			seat.WaitingOperation();
		}
	}

	/// <summary>
	/// Triples of player id, hammers and shoes.
	/// </summary>
	public void PlayerShoesHammer(List<string> datas)
	{
		for(int i=0;i+2<datas.Count;i+=3)
		{
			TeenPattiPlayer seat = GetPlayer(datas[i]);
			if(seat==null)
				continue;
			seat.playerdata.hammer = int.Parse(datas[i+1]);
			seat.playerdata.shoes = int.Parse(datas[i+2]);
			if(seat == teenpattiplayers[0])
			{
				PlayerProfile.Instance.teenpattiserverplayer.hammer = seat.playerdata.hammer;
				PlayerProfile.Instance.teenpattiserverplayer.shoes = seat.playerdata.shoes;
				UpdateHammerShoesText();
			}
		}
	}

	/// <summary>
	/// playersjson is a JSON array of TablePlayer, one for each seated player; the pot and the
	/// table's variation come with it.
	/// </summary>
	public void PlayerCardAsssign(string playersjson, string potamount, string variationname)
	{
		SetSeatDatas();
		foreach(TablePlayer tp in JsonMapper.ToObject<TablePlayer[]>(playersjson))
		{
			TeenPattiPlayer seat = GetPlayer(tp.uniqueid) ?? teenpattiplayers.Skip(1).FirstOrDefault(x=>string.IsNullOrEmpty(x.playerdata.uniqueid));
			if(seat==null)
				continue;
			if(seat == teenpattiplayers[0])
				seat.MainPlayerAssign(tp);
			else
				seat.OtherPlayerAssign(tp);
			TPPlayerData pd = seat.playerdata;
			pd.uniqueid = tp.uniqueid;
			pd.facebookid = tp.facebookid;
			pd.userName = tp.playername;
			pd.playerChipsAmount = tp.chips;
			pd.IsPack = tp.ispack;
			pd.waiting = tp.iswaiting;
			pd.isSeen = tp.isseen;
			pd.isSideShow = tp.issideshow;
			pd.IsDealer = tp.isdealer;
			pd.IsLeave = tp.isLeave;
			pd.totalusers = tp.totalplayers;
			pd.gameplaying = tp.gameplaying;
			pd.hammer = tp.hammer;
			pd.shoes = tp.shoes;
			pd.variationname = tp.variationname;
			pd.actualcards = tp.playercard;
			pd.isshowcard = !tp.iswaiting && !string.IsNullOrEmpty(tp.playercard);
			seat.OtherPlayerAssign(pd);
			seat.DealerOperation(tp.isdealer);
			if(seat == teenpattiplayers[0])
			{
				SyncChips(tp.chips);
			}
		}
		if(!string.IsNullOrEmpty(potamount))
		{
			TableAmountOperation(potamount);
		}
		if(!string.IsNullOrEmpty(variationname))
		{
			VariationSelected(string.Empty, variationname);
		}
	}

	/// <summary>
	/// The local player's cards (after a rejoin) and the minimum stake of this turn.
	/// </summary>
	public void TurnCardMinimumAmount(List<string> cards, decimal amount)
	{
		TeenPattiPlayer me = teenpattiplayers[0];
		if(cards.Count>0 && !string.IsNullOrEmpty(cards[0]))
		{
			me.playerdata.actualcards = string.Join(",", cards);
			me.CheckAndShowCard(cards);
			ShowHandCategory();
		}
		minchaal = amount;
		currentchaal = amount;
		UpdateChaalLabel();
	}

	/// <summary>
	/// The local stake's minimum and its limit for the seen (chaal) or blind state.
	/// </summary>
	public void SetcardMinimumamount(string playerid, string minimum, string maximum, bool isseen)
	{
		if(!IsMine(playerid))
			return;
		minchaal = decimal.Parse(minimum);
		currentchaal = minchaal;
		if(isseen)
			maxchaal = decimal.Parse(maximum);
		else
			maxblind = decimal.Parse(maximum);
		UpdateChaalLabel();
	}

	/// <summary>
	/// The server's answer to plus/minus: the new stake, whether plus and minus stay open, the
	/// turn's minimum, the seen state and whether it is the player's turn.
	/// </summary>
	public void TakeMinusOperation(string playerid, string amount, bool isplus, bool isminus, string minimum, bool isseen, bool isturn)
	{
		if(!IsMine(playerid))
			return;
		currentchaal = decimal.Parse(amount);
		minchaal = decimal.Parse(minimum);
		teenpattiplayers[0].playerdata.isSeen = isseen;
		SetButtons(isturn);
		plusbtn.interactable = plusbtn.interactable && isplus;
		minusbtn.interactable = minusbtn.interactable && isminus;
	}

	/// <summary>
	/// The chaal/blind button of the local player: seen state, stake and whether it can be played.
	/// </summary>
	public void SetBlindChaal(string playerid, bool isseen, string amount, bool isactive)
	{
		if(!IsMine(playerid))
			return;
		teenpattiplayers[0].playerdata.isSeen = isseen;
		currentchaal = decimal.Parse(amount);
		SetButtons(isactive);
	}

	/// <summary>
	/// The last bet of a player: its label on the seat and the chips it took.
	/// </summary>
	public void LastChaalOperation(string playerid, string amount, bool isseen)
	{
		TeenPattiPlayer seat = GetPlayer(playerid);
		if(seat==null)
			return;
		EventSender.SendEvent(seat.lastchaalaction, amount, isseen);
		ChangeChips(seat, -decimal.Parse(amount));
	}

	public void InitialBootAmount(string amount)
	{
		boottext.SetText(TeenPattiUtils.RuntimeChaalConversion(decimal.Parse(amount)));
		currentchaal = decimal.Parse(amount);
		minchaal = currentchaal;
		UpdateChaalLabel();
	}

	/// <summary>
	/// Every listed player's boot flies to the pot at the start of a round.
	/// </summary>
	public void InitialBootAnimationOrder(string playerids, string amount)
	{
		foreach(string playerid in TeenPattiUtils.getCards(playerids))
		{
			TeenPattiPlayer seat = GetPlayer(playerid);
			if(seat!=null)
			{
				seat.InitialPlayerToPotAnimation(amount);
			}
		}
	}

	/// <summary>
	/// The table's limits, as TableInfoPage shows them; a limit that is not a number means none.
	/// </summary>
	public void RoomDetailOperation(string maxchaalstr, string maxpotstr, string maxblindstr, string bootamountstr)
	{
		decimal.TryParse(maxchaalstr, out maxchaal);
		decimal.TryParse(maxpotstr, out maxpot);
		decimal.TryParse(maxblindstr, out maxblind);
		TableInfoPage tableinfo = Singleton<Displayer>.Instance.GetTargetViewer(typeof(TableInfoPage)) as TableInfoPage;
		tableinfo.SetTableInfoPage(maxchaalstr, maxpotstr, maxblindstr, bootamountstr);
	}

	public void MaxPotLimitReached()
	{
		Debug.Log("Max pot limit reached " + maxpot);
		SetButtons(false);
	}

	public void PlayerTurnTimerAction(string playerid, int mintime, int maxtime, int isfill)
	{
		TeenPattiPlayer turnplayer = GetPlayer(playerid);
		foreach(TeenPattiPlayer tp in teenpattiplayers)
		{
			tp.FillImageOperation(tp == turnplayer && isfill!=0, mintime, maxtime);
		}
	}

	public void TimerPause()
	{
		teenpattiplayers.ForEach(x=>x.FillImageOperation(false,0,0));
	}

	public void DisableButtons(string playerid)
	{
		if(IsMine(playerid))
		{
			SetButtons(false);
		}
	}

	public void ActivatePlayingPanel(string playerid)
	{
		if(IsMine(playerid))
		{
			nextroundobject.SetActive(false);
			teenpattiplayers[0].playerdata.waiting = false;
			teenpattiplayers[0].SeattingOperation();
		}
	}

	public void NextRoundSet(bool iswaiting)
	{
		nextroundobject.SetActive(iswaiting);
	}

	public void PotObjectActivateOperation(bool isactive, string amount)
	{
		potobject.SetActive(isactive);
		if(!string.IsNullOrEmpty(amount))
		{
			pottext.SetText(TeenPattiUtils.AddCommasOrConvertToLAndCr(decimal.Parse(amount)));
		}
	}

	public void PackSoundOperation(string playerid)
	{
		PlaySound("pack");
		PackOnlyOperation(playerid, true);
	}

	public void PackOnlyOperation(string playerid, bool ispack)
	{
		TeenPattiPlayer seat = GetPlayer(playerid);
		if(seat==null)
			return;
		seat.playerdata.IsPack = ispack;
		if(ispack)
		{
			seat.PackOperation();
			if(seat == teenpattiplayers[0])
				SetButtons(false);
		}
		else
		{
			seat.SeattingOperation();
		}
	}

	public void SeenSoundCardOperation(string playerid)
	{
		PlaySound("seen");
		TeenPattiPlayer seat = GetPlayer(playerid);
		if(seat!=null)
		{
			seat.playerdata.isSeen = true;
		}
	}

	public void TakeSeenOperation(string playerid)
	{
		TeenPattiPlayer seat = GetPlayer(playerid);
		if(seat==null)
			return;
		if(seat == teenpattiplayers[0])
			TakeSeenResponse();
		else
			seat.playerdata.isSeen = true;
	}

	/// <summary>
	/// The server let the local player see: the cards turn up, the hand is named, the stake
	/// becomes a chaal and the others are told ("Seen").
	/// </summary>
	public void TakeSeenResponse()
	{
		TeenPattiPlayer me = teenpattiplayers[0];
		if(me.playerdata.isSeen && me.isopened)
			return;
		me.playerdata.isSeen = true;
		me.SeeCardOperation();
		me.mainplayerseebtn.SetActive(false);
		TeenPattiServer.instance.SendCardSeen();
		UpdateChaalLabel();
		ShowHandCategory();
	}

	public void OpenCardAnimation(string playerid)
	{
		TeenPattiPlayer seat = GetPlayer(playerid);
		if(seat==null)
			return;
		if(seat == teenpattiplayers[0])
			seat.SeeCardOperation();
		else
			seat.ShowOpenCard();
	}

	/// <summary>
	/// At the pot limit every listed player's cards open.
	/// </summary>
	public void AllOpenCardAnimation(string playerids)
	{
		foreach(string playerid in TeenPattiUtils.getCards(playerids))
		{
			TeenPattiPlayer seat = GetPlayer(playerid);
			if(seat!=null && !seat.playerdata.IsPack)
			{
				seat.ShowOpenCard();
			}
		}
	}

	public void ShowOpenCardOperation(string playerid, string cards)
	{
		TeenPattiPlayer seat = GetPlayer(playerid);
		if(seat==null)
			return;
		ShowSeatCards(seat, cards);
		seat.ShowOpenCard();
	}

	public void CloseOpenCardOperation(string playerid)
	{
		TeenPattiPlayer seat = GetPlayer(playerid);
		if(seat!=null)
		{
			seat.CloseOpenCard();
		}
	}

	public void OpenSideShowCardAnimation(string playerid, string cards)
	{
		TeenPattiPlayer seat = GetPlayer(playerid);
		if(seat==null)
			return;
		ShowSeatCards(seat, cards);
		seat.SideShowCardOpen();
	}

	public void CloseSideShowCardAnimation(string playerid)
	{
		TeenPattiPlayer seat = GetPlayer(playerid);
		if(seat!=null)
		{
			seat.SideShowCloseCard();
		}
	}

	public void OpenHammerCardAnimation(string playerid, string cards)
	{
		ShowOpenCardOperation(playerid, cards);
	}

	public void CloseHammerCardAnimation(string playerid)
	{
		TeenPattiPlayer seat = GetPlayer(playerid);
		if(seat!=null)
		{
			seat.CloseHammerCard();
		}
	}

	/// <summary>
	/// The winner's cards open with the hand name and bounce; jokercardname names a joker shown in them.
	/// </summary>
	public void ScaleUpAnim(string playerid, string cards, string handname, string jokercardname)
	{
		TeenPattiPlayer seat = GetPlayer(playerid);
		if(seat==null)
			return;
		if(!string.IsNullOrEmpty(jokercardname))
		{
			seat.jokercardname = jokercardname;
			seat.isJokerCard = true;
		}
		ShowSeatCards(seat, cards);
		seat.SetWinName(handname);
		seat.isScaleUpDownAnimation = true;
		if(seat.IsCardSpriteChange)
			seat.ScaleUpDown();
		else
			seat.ShowOpenCard();
	}

	public void TakeSideShowAnimation(string playerid, string targetid)
	{
		TeenPattiPlayer seat = GetPlayer(playerid), target = GetPlayer(targetid);
		if(seat==null || target==null || seat.isSideShow)
			return;
		seat.isSideShow = target != teenpattiplayers[0];
		if(target == teenpattiplayers[0])
			target.SideShowAnimationReceive(seat.gameObject, null, true);
		else
			seat.SideShowAnimationGoes(target.gameObject);
	}

	/// <summary>
	/// The asked player's yes or no to a side show; the asker stops waiting.
	/// </summary>
	public void TakeAcceptShowAnimation(string playerid, string targetid, bool isaccept)
	{
		TeenPattiPlayer seat = GetPlayer(playerid), target = GetPlayer(targetid);
		if(target!=null)
		{
			target.ActiveYesNo(isaccept);
		}
		if(seat!=null)
		{
			seat.SideShowRecieveEnable();
		}
	}

	public void TakeHammerAnimation(string playerid, string targetid)
	{
		TeenPattiPlayer seat = GetPlayer(playerid), target = GetPlayer(targetid);
		if(seat==null || target==null || seat.isHammer)
			return;
		seat.isHammer = true;
		seat.HammerAnimation(target.gameObject);
	}

	public void DeductHammerAmount(string playerid)
	{
		if(!IsMine(playerid))
			return;
		PlayerProfile.Instance.teenpattiserverplayer.hammer -= hammercost;
		TeenPattiServer.instance.SendHammerDeductAmount(hammercost);
		UpdateHammerShoesText();
	}

	public void ShoeAnimationAndCutAmount(string playerid, string targetid)
	{
		TeenPattiPlayer seat = GetPlayer(playerid), target = GetPlayer(targetid);
		if(seat==null || target==null)
			return;
		seat.ShoeAnimation(target.gameObject);
		if(seat == teenpattiplayers[0])
		{
			PlayerProfile.Instance.teenpattiserverplayer.shoes -= shoecost;
			TeenPattiServer.instance.SendShoesDeductAmount(shoecost);
			UpdateHammerShoesText();
		}
	}

	/// <summary>
	/// How many hammers and shoes a throw costs: the big no-limit tables take the counts the
	/// settings give them, every other table one.
	/// </summary>
	public void HammerShoesType(GAMETYPE gtype)
	{
		LoadResources lr = Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoadResources)) as LoadResources;
		hammercost = 1;
		shoecost = 1;
		switch(gtype)
		{
			case GAMETYPE.NO_LIMIT_TENLAKH:
			case GAMETYPE.VARIATION_NO_LIMIT_TENLAKH:
				hammercost = lr.defaultvalues.tenlakhhammer;
				break;
			case GAMETYPE.NO_LIMIT_TWENTYFIVELAKH:
			case GAMETYPE.VARIATION_NOLIMIT_TWENTYFIVELAKH:
				hammercost = lr.defaultvalues.twentyfivelakhhammer;
				shoecost = lr.defaultvalues.twentyfivelakhshoes;
				break;
			case GAMETYPE.NO_LIMIT_ONECRORE:
			case GAMETYPE.VARIATION_NOLIMIT_ONECRORE:
				hammercost = lr.defaultvalues.onecrhammer;
				shoecost = lr.defaultvalues.onecrshoes;
				break;
		}
	}

	public void MessageOperation(string playerid, string message)
	{
		TeenPattiPlayer seat = GetPlayer(playerid);
		if(seat!=null)
		{
			EventSender.SendEvent(seat.chataction, message);
		}
	}

	/// <summary>
	/// A player is choosing the round's variation; the local player gets the variation buttons.
	/// </summary>
	public void VariationSelecting(string playerid, string playername)
	{
		TeenPattiPlayer seat = GetPlayer(playerid);
		if(seat!=null)
		{
			seat.SelectVariationAnimating();
		}
		variationpanel.SetActive(IsMine(playerid));
		variationtext.SetText(playername + " is selecting variation");
	}

	public void VariationSelected(string playerid, string variationname)
	{
		variationtext.SetText(variationname);
		kalajadutext = variationname.Contains("KAALAJAADU") ? "KaalaJaadu" : variationname.Contains("BAJRANGI") ? "Bajrangi" : string.Empty;
		inoutpanel.SetActive(variationname.Contains("INOUT"));
	}

	public void HideVariationSelected()
	{
		variationpanel.SetActive(false);
		teenpattiplayers.ForEach(x=>x.StopVariationAnimating());
	}

	public void VariationOff()
	{
		variationtext.SetText(string.Empty);
		kalajadutext = string.Empty;
		inoutpanel.SetActive(false);
	}

	/// <summary>
	/// AK47: 4, 7, K and A are wild; TeenPattiRules turns the hand into its best cards.
	/// </summary>
	public void TakeAk47Cards(string playerid, List<string> cards)
	{
		TeenPattiPlayer seat = GetPlayer(playerid);
		if(seat==null)
			return;
		teenpattirules.OnTestMyCards_AK47(BuildCards(cards));
		seat.player_cards = teenpattirules.outputards;
		seat.cardsprites = seat.player_cards.Select(x=>TeenPattiUtils.GetSpriteLinq(x,seat.carddb,x.StandardCardID.Contains("JOKER"))).ToList();
		if(seat == teenpattiplayers[0])
		{
			ShowHandCategory();
		}
	}

	/// <summary>
	/// Joker variations: the card at replaceposition shows as jokercardname; the value it plays
	/// as (highest or lowest wild card) comes from TeenPattiRules.
	/// </summary>
	public void ReplaceCardOperation(string playerid, string cards, string variationname, int replaceposition, string jokercardname)
	{
		TeenPattiPlayer seat = GetPlayer(playerid);
		if(seat==null)
			return;
		seat.replaceposition = replaceposition;
		seat.jokercardname = jokercardname;
		seat.isJokerCard = true;
		List<StandardCard> hand = BuildCards(TeenPattiUtils.getCards(cards));
		teenpattirules.HighJokerCardReplacement(hand, variationname.Contains("LOW"));
		hand[teenpattirules.replaceposition] = new StandardCard(teenpattirules.currentsuit, teenpattirules.cardrank, true);
		seat.player_cards = hand;
		if(seat == teenpattiplayers[0])
		{
			ShowHandCategory();
		}
	}

	public void KaalaJaaduTimer(int seconds)
	{
		if(seconds<=0)
		{
			OffKalaJaadu();
			return;
		}
		kalajadutext = "KaalaJaadu";
		kaalajaadutimertext.gameObject.SetActive(true);
		kaalajaadutimertext.SetText(seconds.ToString());
	}

	public void OffKalaJaadu()
	{
		kaalajaadutimertext.gameObject.SetActive(false);
		if(kalajadutext.Equals("KaalaJaadu"))
		{
			kalajadutext = string.Empty;
		}
	}

	public void ResetKalaJaduText()
	{
		kalajadutext = string.Empty;
		variationtext.SetText(string.Empty);
	}

	public void ShowIdlePanel()
	{
		idlepanel.SetActive(true);
		CancelInvoke("HideIdlePanel");
		Invoke("HideIdlePanel",3f);
	}

	public void OffLoaderoperation(string playerid)
	{
		if(IsMine(playerid))
		{
			loaderobject.SetActive(false);
		}
	}

	public void OffHundredBonusLoader(string amount)
	{
		hundredloader.SetActive(false);
		PlayerProfile.Instance.playerdb.AddChips(decimal.Parse(amount));
	}

	/// <summary>
	/// The count of no-limit games played, shown in the bonus popup.
	/// </summary>
	public void PanelLimitSet(int played)
	{
		UpdatePanelLimit(played);
		Singleton<Displayer>.Instance.Display(typeof(NoLimitBonusPage));
		NoLimitBonusPage bonuspage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(NoLimitBonusPage)) as NoLimitBonusPage;
		bonuspage.SetNoLimitBonusAmount(played);
	}

	public void UpdatePanelLimit(int played)
	{
		nolimitcounttext.SetText(played.ToString());
	}

	public void RunOutOpen(string amount)
	{
		Singleton<Displayer>.Instance.Display(typeof(RuningOutPage));
		RuningOutPage runout = Singleton<Displayer>.Instance.GetTargetViewer(typeof(RuningOutPage)) as RuningOutPage;
		runout.GetPopupData(amount);
		dealbtn.gameObject.SetActive(false);
	}

	public void TakeMenuOperation()
	{
		Singleton<Displayer>.Instance.Display(typeof(GamePlayMenuPage));
	}

	/// <summary>
	/// Not enough chips for this table: back to the lobby with a popup.
	/// </summary>
	public void LeaveMenuOperation(string playerid)
	{
		if(!IsMine(playerid))
			return;
		TeenPattiServer.instance.MenuLeave();
		GamePlayMenuPage menupage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(GamePlayMenuPage)) as GamePlayMenuPage;
		menupage.ExitToLobbyOperation();
		PopupMessage("No Sufficient Chips....");
	}

	public void LeaveMenuBottedOperation(string playerid)
	{
		if(IsMine(playerid))
		{
			ResetAllGame();
		}
	}

	/// <summary>
	/// The server moves the player to room roomid of table type tablename.
	/// </summary>
	public void LoadSwitchRoomOperation(string playerid, string roomid, string tablename)
	{
		if(!IsMine(playerid))
			return;
		TeenPattiServer.instance.currentTablename = tablename;
		ResetAllGame();
		TeenPattiServer.instance.CallJoinRoom(roomid);
	}

	/// <summary>
	/// Clears the previous round's cards; seats keep their players.
	/// </summary>
	public void FlushCards()
	{
		foreach(TeenPattiPlayer tp in teenpattiplayers)
		{
			tp.ResetMainPlayer();
			tp.isCardLoaded = false;
			tp.isBackSetted = false;
			tp.isJokerCard = false;
		}
		handtext.SetText(string.Empty);
	}

	/// <summary>
	/// Runs every frame while a table switch is on (TeenPattiServer.Update), so it only clears.
	/// </summary>
	public void SwitchOperation()
	{
		ClearAnimatedObjects();
		potobject.SetActive(false);
		isShoeSelected = false;
		isMyTurn = false;
	}

	/// <summary>
	/// Empties the table; runs every frame while leaving for a switch.
	/// </summary>
	public void ResetAllGame()
	{
		SwitchOperation();
		pottext.SetText(string.Empty);
		boottext.SetText(string.Empty);
		handtext.SetText(string.Empty);
		VariationOff();
		OffKalaJaadu();
		for(int i=1;i<teenpattiplayers.Count;i++)
		{
			if(teenpattiplayers[i].pivot.activeSelf)
			{
				teenpattiplayers[i].PivotHide();
			}
		}
		if(teenpattiplayers.Count>0 && teenpattiplayers[0].IsCardActive)
		{
			teenpattiplayers[0].ResetMainPlayer();
		}
	}

	/// <summary>
	/// The other seats start the next table with fresh data.
	/// </summary>
	public void ResetOtherPlayerDatas()
	{
		for(int i=1;i<teenpattiplayers.Count;i++)
		{
			teenpattiplayers[i].playerdata = new TPPlayerData();
		}
		currentchaal = minchaal = maxchaal = maxblind = maxpot = 0;
		pottext.SetText(string.Empty);
	}

	/// <summary>
	/// Who won, logged for every "GameWinner"; the local player's win is also recorded.
	/// </summary>
	public void LogWinnerOperation(string winnerid, string amount)
	{
		TeenPattiPlayer winner = GetPlayer(winnerid);
		Debug.Log("Winner " + (winner!=null ? winner.playerdata.userName : winnerid) + " " + amount);
		if(IsMine(winnerid))
		{
			TeenPattiServer.instance.CreateTableRecord("Winner " + amount + " in game " + currentgameid);
		}
	}
	#endregion
}
