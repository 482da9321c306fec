/*
 * Drives one seat of a Teen Patti table in Unity UI: name, chip count, profile picture, dealt
 * cards, turn timer bar, dealer marker, chat bubble, winner and side-show effects. Seat data
 * arrives through the assign methods (TPPlayerData or TablePlayer); they refresh the picture, text
 * and card sprites and queue chip-count animations. Nothing runs from Unity's Update here: another
 * component must call FUpdate and ControlUpdate every frame. Those calls advance the deal, card
 * flips, timer bar and sliders and keep buttons and badges in line with playerdata. Seat 0 of the
 * GamePlayThreeCard view is treated as the local player. Every animation clone is recorded in
 * cards so OnDisable can destroy any still alive.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using Facebook.Unity;
using System.IO;
using System.Collections;
using TMPro;

public class TeenPattiPlayer:MonoBehaviour
{
	/// <summary>
	/// Card sprite table passed to TeenPattiUtils.GetSpriteLinq whenever StandardCard values are
	/// turned into sprites, including the joker swap in OpenCardAnimation.
	/// </summary>
	public CardSprites carddb;
	/// <summary>
	/// Slot in cardimages that OpenCardAnimation overwrites with the joker sprite when isJokerCard
	/// is set; it must be a valid index into cardimages.
	/// </summary>
	public int replaceposition;
	/// <summary>
	/// Card name that TeenPattiUtils parses for suit and rank to build the joker card.
	/// </summary>
	public string jokercardname;
	public bool isJokerCard = false;
	
	public GameObject mainplayerseebtn;
	public Image mainplayerseebtnimage;
	
	/// <summary>
	/// Cards currently held, rebuilt from server card names. Its Count also sets how many cards the
	/// deal flies, because CardEmitAnimation keeps calling CardCreate while currentIndex is below
	/// it.
	/// </summary>
	public List<StandardCard> player_cards;
	public List<string> servercards;
	/// <summary>
	/// Current seat data. Most per-frame checks read its IsPack, isSeen and waiting flags, and
	/// several methods return early or skip steps while it is null.
	/// </summary>
	public TPPlayerData playerdata;
	public GameObject showtarget;
	public GameObject mainplayershowtarget;
	/// <summary>
	/// Root of the seat's visuals. FUpdate and ControlUpdate do nothing while it is inactive, and
	/// DataSet and the assign methods activate it once a non-empty name arrives.
	/// </summary>
	public GameObject pivot;
	public GameObject dealerobject;

	public Action completeanimation = new Action(()=>{});
	
	public float imageheight = 250f;
	/// <summary>
	/// These callbacks start as empty delegates, so they can be invoked before Start adds this
	/// class's handlers with +=.
	/// </summary>
	public Action<bool> sideshowacceptaction = new Action<bool>(a=>{});
	public Action<string> winneraction = new Action<string>(a=>{});
	public Action<string,bool> lastchaalaction = new Action<string,bool>((a,b)=>{});
	public Action<bool> turnaction = new Action<bool>(a=>{});

	public Action<string> chataction = new Action<string>(a =>{});
	
	public Color whitecolor = Color.white;
	
	//Minimum Boot Amount
	public decimal minbootamount = 0;
	/// <summary>
	/// Set together with minbootamount by SetBootChaalAmount, which keeps the raw strings in the
	/// matching str fields.
	/// </summary>
	public decimal lastchaalamount = 0;

	/// <summary>
	/// Holds "Chaal &lt;amount&gt;" or "Blind &lt;amount&gt;" as built by LastChaalActionOperation;
	/// the on-screen label gets only the word.
	/// </summary>
	public string chaalblindtext = string.Empty;
	
	public GameObject seeobject;
	
	/// <summary>
	/// Face sprites in the same order as player_cards. The reveal methods copy them into cardimages
	/// by index, so this list must not be longer than cardimages.
	/// </summary>
	public List<Sprite> cardsprites;
	
	
	public List<StandardCard> standardcards;
	/// <summary>
	/// Animation Control
	/// </summary>
	public bool isAnimation = false;
	public GameObject seenbtn;
	public Text seentext;
	/// <summary>
	/// Current scale of the flying card during the deal, eased from 0.4 toward targetscalex.
	/// </summary>
	float scalex = 0.4f;
	public bool isPlayerTurn = false;
	public Text nametext;
	public Text chipstext;
	public Text boottext;
	public TextMeshProUGUI pronametext;
	public TextMeshProUGUI prochipstext;
	public TextMeshProUGUI proboottext;
	public TextMeshProUGUI prolastchaal;
	public TextMeshProUGUI prolastchaalaction;
	public bool isChaalSimulate = false;
	public bool isShow = false;
	public bool isHammer = false;
	public bool isSideShow = false;
	public bool isShoe = false;
	public bool isVibrate = false;
	public bool isWinner = false;
	public Image profilepic;
	public Image fillimage;
	public Image fillimage2;
	public GameObject packobject;
	public GameObject cardprefab;
	
	/// <summary>
	/// Card slots on the seat. Slots 0, 1 and 2 are addressed directly by the Bajrangi logic and
	/// CardUpDownAnimation, so at least three are needed.
	/// </summary>
	public List<Image> cardimages;
	
	public GameObject hammeranimcontrol;
	
	public GameObject showanimcontrol;
	
	public GameObject sideshowanimcontrol;
	
	public GameObject toptarget;
	
	public GameObject hammertarget;
	
	public GameObject sideshowtarget;
	[SerializeField] private GameObject dummytarget;
	
	public GameObject playertopot;
	
	public GameObject pottoplayer;
	
	public GameObject hammerfrom;
	
	public GameObject selfhammer;
	
	public GameObject forcetextanimator;
	
	public Image gloweffect;
	
	public GameObject ringeffect;
	
	/// <summary>
	/// Objects spawned for animations (flying cards, chips, show, hammer, shoe and side-show
	/// clones) are added here so OnDisable can destroy whatever is still alive.
	/// </summary>
	public List<GameObject> cards = new List<GameObject>();
	
	public float cardspeed = .5f;
	
	public float animspeed;
	
	public float rotationspeed;
	
	/// <summary>
	/// Local-space distance under which a flying card counts as arrived; a larger value ends each
	/// card's flight sooner.
	/// </summary>
	public float optimaldistance = 1.5f;
	
	public Sprite backcard;
	
	/// <summary>
	/// Y angle applied to every card image during the flips; each flip restarts it at 90 and eases
	/// it down to 0.
	/// </summary>
	float rotatex = 90f;
	
	public GameObject packicon;
	
	public GameObject yesobject;
	
	public GameObject noobject;
	
	[SerializeField] private GameObject chattingbox;
	
	[SerializeField] private GameObject glowbox;
	
	public GameObject downmenusideshow;
	
	public GameObject downmenusideshowgoes;
	
	public GameObject downmenusideshowreceiver;
	
	public Button sideshowreceiver;

	public Button sideshowcancel;

	public Slider goesslider;

	public Slider receiverslider;

	public TextMeshProUGUI selectvariationtext;

	public List<string> akfoursevencards;
	
	[SerializeField]  private GameObject winnerobject;
	
	[SerializeField]   private GameObject winnertext;
	
	[SerializeField]   private GameObject winnereffect;
	
	[SerializeField]   private GameObject lastchaalobject;
	
	public GameObject turneffect;
	
	[SerializeField]  private Button playerprofilebutton = null;
	
	[SerializeField]  private GameObject shoeprefab = null;
	
	public FloatingWater floatwater;
	public Animator floatanimator;
	
	public GamePlayThreeCard gptc;
	
	public Color darkcolor;

	private LoadResources lrc;
	
	public Vector3 winobjectlocalposition;
	
	public GamePlayThreeCard gp;
	
	bool IsCardAnim = false;
	
	/// <summary>
	/// Shared progress of both side-show sliders. FUpdate adds deltaTime*0.069 per call while
	/// isSliderOn, so a bar fills in about 14.5 s (1 / 0.069), close to ten 1.5 s pings.
	/// </summary>
	float slidervalue = 0f;
	
	/// <summary>
	/// Latched true in Bajrangi mode; no method in this class sets it back to false.
	/// </summary>
	public bool isBajrangi = false;
	
	/// <summary>
	/// Slot being dealt. CardCreate reads it and CardEmitAnimation advances it; it returns to 0
	/// after the last card or when a table leave or switch is flagged.
	/// </summary>
	public int currentIndex = 0;
	
	GameObject cardanimator;
	
	GameObject cardtarget;
	
	/// <summary>
	/// Elapsed-time value shared by the deal and both flip animations. Each starter resets it to 0
	/// and it stops growing just past 1, so animations that overlap share one clock.
	/// </summary>
	float dt = 0f;
	
	public AnimationCurve animcurve;
	
	float cardanimdist = 0f;
	
	public float scalespeed;
	
	public float rotatespeed;
	
	/// <summary>
	/// Final scale of the flying card, set by CardCreate.
	/// </summary>
	float targetscalex = 0f;
	
	bool isRotateAnim = false;
	
	bool isCloseRotateAnim = false;
	
	/// <summary>
	/// Wires the side-show buttons and subscribes this seat's handlers to its own action fields. It
	/// also caches LoadResources and the winner panel's starting local position, so winnerobject
	/// must be assigned.
	/// </summary>
	void Start()
	{
		if(sideshowreceiver!=null && sideshowcancel!=null)
		{
			sideshowreceiver.onClick.AddListener(SideShowAccept);
			sideshowcancel.onClick.AddListener(SideShowCancel);
		}
		cards = new List<GameObject>();
		winneraction += WinnerActionOperation;
		lastchaalaction += LastChaalActionOperation;
		turnaction += TurnActionOperation;
		chataction += ChatActionOperation;
		if(playerprofilebutton!=null)
		{
			playerprofilebutton.onClick.AddListener(PlayerProfileOperation);
		}
		lrc = Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoadResources)) as LoadResources;
		winobjectlocalposition = winnerobject.transform.localPosition;
	}
	
	/// <summary>
	/// A tap on the seat while a shoe is selected on the game screen uses up that selection and
	/// sends the shoe to this seat's uniqueid; with nothing selected the tap does nothing.
	/// </summary>
	void PlayerProfileOperation()
	{
		GamePlayThreeCard gp = Singleton<Displayer>.Instance.GetTargetViewer(typeof(GamePlayThreeCard)) as GamePlayThreeCard;
		if(gp.isShoeSelected)
		{
			gp.isShoeSelected = false;
			gp.ShoesAnimateToPlayer(playerdata.uniqueid);
		}
	}
	
	void ChatActionOperation(string chattext)
	{
		// Cancelling first makes each new message restart the 6 s hide timer, so an earlier
		// message's timer cannot cut it short.
		CancelInvoke("WaitAndDisappear");
		chattingbox.gameObject.SetActive(true);
		TextMeshProUGUI chatobject = chattingbox.transform.FindChild("Text").GetComponent<TextMeshProUGUI>();
		Color a = new Color(1f,1f,1f,1f);
		chatobject.SetText(chattext);
		chattingbox.gameObject.GetComponent<Image>().color = a;
		Invoke("WaitAndDisappear",6f);
	}
	
	void ChatTimerOperation()
	{
		
	}
	
	void WaitAndDisappear()
	{
		chattingbox.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Maps server hand names to display labels. Any other value, including null or empty, falls
	/// back to "HighCard"; for example "STRAIGHTRUN" gives "Pure Run".
	/// </summary>
	string GetWinnerLower(string data)
	{
		switch(data)
		{
			case "HIGHCARD":return "HighCard";
			case "TRIO":return "Trio";
			case "COLOR":return "Color";
			case "STRAIGHTRUN":return "Pure Run";
			case "NORMALRUN":return "Normal Run";
			case "PAIR":return "Pair";
		}
		return "HighCard";
	}
	
	/// <summary>
	/// Shows the winner panel, effect and ring, labels the hand and schedules OffWinEffect 4 s
	/// later. With an empty hand name the label's parent is hidden, though the text is still set to
	/// "HighCard".
	/// </summary>
	void WinnerActionOperation(string highlowtext)
	{
		
		
		winnereffect.SetActive(true);
		winnertext.gameObject.SetActive(true);
		TextMeshProUGUI text = winnertext.transform.FindChild("winCards").gameObject.GetComponent<TextMeshProUGUI>();
		
		text.SetText(GetWinnerLower(highlowtext));
		
		winnerobject.gameObject.SetActive(true);

		if(string.IsNullOrEmpty(highlowtext))
		{
			text.transform.parent.gameObject.SetActive(false);
		}
		else
		{
			text.transform.parent.gameObject.SetActive(true);
		}
		Invoke("OffWinEffect",4f);
		
		ringeffect.gameObject.SetActive(true);
	}
	
	void OffWinEffect()
	{
		winnereffect.SetActive(false);
		winnertext.gameObject.SetActive(false);
		winnerobject.gameObject.SetActive(false);
		ringeffect.SetActive(false);
	}
	
	public void DeActiveLastChaal()
	{
		lastchaalobject.gameObject.SetActive(false);
	}

	/// <summary>
	/// Shows the last-move badge. The badge word depends on isseen and is set only when playerdata
	/// exists. The amount label is updated in every case, so amounttext must parse as a decimal or
	/// decimal.Parse throws.
	/// </summary>
	void LastChaalActionOperation(string amounttext,bool isseen)
	{
		lastchaalobject.gameObject.SetActive(true);
		if(playerdata!=null)
		{
			if(isseen)
			{
				chaalblindtext = "Chaal " + amounttext;
				prolastchaal.SetText("Chaal");
			}
			else
			{
				chaalblindtext = "Blind " + amounttext;
				prolastchaal.SetText("Blind");
			}
		}
		
		
		prolastchaalaction.SetText(TeenPattiUtils.RuntimeChaalConversion(decimal.Parse(amounttext)));
	}
	
	void StopTurnEffect()
	{
		turneffect.SetActive(false);
	}
	
	/// <summary>
	/// The turn highlight is switched off 2 s later whatever isactivate was.
	/// </summary>
	void TurnActionOperation(bool isactivate)
	{
		turneffect.SetActive(isactivate);
		Invoke("StopTurnEffect",2f);
	}
	
	/// <summary>
	/// Zeroes both sliders and reports acceptance through sideshowacceptaction. It then sets
	/// sideshowgoesreceive, which ends the running SideShowAnimationEnumTimesWaitExtra at its next
	/// check and runs that coroutine's completion handler.
	/// </summary>
	public void SideShowAccept()
	{
		if(sideshowacceptaction!=null)
		{
			goesslider.value = 0;
			receiverslider.value = 0;
			slidervalue = 0;
			
			EventSender.SendEvent(sideshowacceptaction,true);
			sideshowgoesreceive = true;
			downmenusideshowreceiver.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Same as SideShowAccept but reports false, and here the flag is set before the event is sent.
	/// </summary>
	public void SideShowCancel()
	{
		if(sideshowacceptaction!=null)
		{
			goesslider.value = 0;
			receiverslider.value = 0;
			slidervalue = 0;
			sideshowgoesreceive = true;
			EventSender.SendEvent(sideshowacceptaction,false);
			downmenusideshowreceiver.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Hides every card slot and overlay and empties the timer bars so a re-enabled seat starts
	/// blank. It also caches the LoadResources and GamePlayThreeCard views used by the per-frame
	/// code.
	/// </summary>
	void OnEnable()
	{
		foreach(Image cardimage in cardimages)
		{
			cardimage.gameObject.SetActive(false);
		}
		fillimage.fillAmount = 0f;
		fillimage2.rectTransform.sizeDelta = new Vector2(191.8f,0);
		yesobject.SetActive(false);
		noobject.SetActive(false);
		winnerobject.SetActive(false);
		winnertext.SetActive(false);
		lastchaalobject.SetActive(false);
		winnereffect.SetActive(false);
		turneffect.SetActive(false);
		chattingbox.SetActive(false);
		ringeffect.SetActive(false);
		gloweffect.gameObject.SetActive(false);
		selfhammer.SetActive(false);
		chattingbox.gameObject.SetActive(false);
		lrc = Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoadResources)) as LoadResources;
		
		gplaythreecard = Singleton<Displayer>.Instance.GetTargetViewer(typeof(GamePlayThreeCard)) as GamePlayThreeCard;
	}
	
	public void DeActivePackButton()
	{
		if(seenbtn.gameObject.activeSelf)
		{
			seenbtn.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// True when at least one card slot is visible; false for an empty slot list.
	/// </summary>
	public bool IsCardActive
	{
		get
		{
			return cardimages.Any(x=>x.gameObject.activeSelf);
		}
	}
	
	/// <summary>
	/// True when any slot holds something other than backcard, that is, at least one card face is
	/// up. Hidden slots are counted too.
	/// </summary>
	public bool IsCardSpriteChange
	{
		get
		{
			return cardimages.Any(x=>x.sprite!=backcard);
		}
	}
	
	/// <summary>
	/// When true at the end of the opening flip, RotateAnimation starts CardUpDownAnimation, which
	/// clears this flag again.
	/// </summary>
	public bool isScaleUpDownAnimation = false;
	
	/// <summary>
	/// Set by OpenFeatureCards after it first lays out face-down cards, so later calls return at
	/// once.
	/// </summary>
	public bool isCardLoaded = false;
	
	/// <summary>
	/// Counts OtherPlayerAssign(TPPlayerData) calls; reset to 0 when the incoming data has no
	/// facebook id, and by PivotHide.
	/// </summary>
	public int imagei = 0;
	
	GamePlayThreeCard gplaythreecard;
	
	//Update on Fixed Update...
	
	public void FUpdate()
	{
		// Per-frame driver, called from outside, for dealing, flipping, the timer bar and the
		// side-show sliders, plus seat-state checks. It does nothing while pivot is hidden.
		if(pivot.activeSelf)
		{
			if(gplaythreecard==null)
			{
				gplaythreecard = Singleton<Displayer>.Instance.GetTargetViewer(typeof(GamePlayThreeCard)) as GamePlayThreeCard;
			}
			if(gplaythreecard!=null)
			{
				// In KaalaJaadu mode the main see button's image is made transparent and disabled,
				// and an empty mode text restores it. Any other mode text leaves it as it is.
				if(gplaythreecard.kalajadutext.Equals("KaalaJaadu"))
				{
					if(mainplayerseebtnimage!=null)
					{
						if(mainplayerseebtnimage.color.a!=0)
						{
							mainplayerseebtnimage.color = new  Color(1,1,1,0);
							mainplayerseebtnimage.enabled = false;
						}
					}
				}
				
				if(mainplayerseebtnimage!=null && string.IsNullOrEmpty(gplaythreecard.kalajadutext))
				{
					if(mainplayerseebtnimage.color.a!=1)
					{
						mainplayerseebtnimage.color = new  Color(1,1,1,1);
						mainplayerseebtnimage.enabled = true;
					}
				}
			}
			// The three animation steps return at once unless their own flag or objects are set.
			// FillBarOperation runs either its fill branch or its reset branch on every call.
			CardEmitAnimation();
			RotateAnimation();
			RotateCloseAnimation();
			FillBarOperation();

			//Sideshow Second Animation
			if(isSliderOn && goesslider!=null && receiverslider!=null)
			{
				slidervalue+=Time.deltaTime*0.069f;
				goesslider.value = slidervalue;
				receiverslider.value = slidervalue;
			}

			
			//Trail Pack Logic.......START
			if(gplaythreecard.kalajadutext.Equals("Bajrangi"))
			{
				
				
					// In Bajrangi mode only the first card stays visible. isBajrangi also stops
					// the branch below from re-showing cards 1 and 2.
					if(cardimages[1].gameObject.activeSelf)
					{
						cardimages[1].gameObject.SetActive(false);
					}
					if(cardimages[2].gameObject.activeSelf)
					{
						cardimages[2].gameObject.SetActive(false);
					}
					isBajrangi = true;
				
			}
			else
			{
				// Outside Bajrangi mode, once card 0 is visible, cards 1 and 2 are forced visible
				// too.
				if(cardimages[0].gameObject.activeSelf && !isBajrangi)
				{
					if(!cardimages[1].gameObject.activeSelf)
					{
						cardimages[1].gameObject.SetActive(true);
					}
					if(!cardimages[2].gameObject.activeSelf)
					{
						cardimages[2].gameObject.SetActive(true);
					}
				}
			}
			//Trail Pack Logic......END
			
			if(cardimages.All(x=>x.sprite!=backcard))
			{
				if(cardimages.Any(x=>x.gameObject.activeSelf))
				{
				}
			}
			// Unity's overloaded == reports destroyed objects as null, so entries for clones that
			// have already destroyed themselves are removed here.
			for(int i=0;i<cards.Count;i++)
			{
				if(cards[i] == null)
				{
					cards.RemoveAt(i);
				}
			}
			//For Hiding MainPlayer See Button Operation
			if(mainplayerseebtn!=null && playerdata!=null && playerdata.IsPack)
			{
				// Only the main seat has mainplayerseebtn; a packed player does not keep the see
				// button.
				mainplayerseebtn.SetActive(false);
			}
			if(mainplayerseebtn!=null)
			{
				
				// Runs every frame on the main seat, turning the local player's cards back face
				// down until SeeCardOperation has set isBackSetted.
				ResetCardAndSeenData();
				if(playerdata!=null)
				{
					// A waiting player's card slots are hidden on every frame.
					if(playerdata.waiting)
					{
						for(int i=0;i<cardimages.Count;i++)
						{
							if(cardimages[i].gameObject.activeSelf)
							{
								cardimages[i].gameObject.SetActive(false);
							}
						}
					}
					
					
					if(!playerdata.IsPack)
					{
						if(!playerdata.waiting)
						{
							if(!playerdata.isSeen)
							{
								
								// The see button is re-shown only for an active, unseen player
								// whose first card is dealt and still face down.
								if(cardimages[0].gameObject.activeSelf && cardimages[0].sprite==backcard)
								{
									if(!mainplayerseebtn.gameObject.activeSelf)
									{
										mainplayerseebtn.gameObject.SetActive(true);
									}
								}
							}
						}
					}
				}
				
			}
		}
	}
	
	/// <summary>
	/// Acts on seat 0 of GamePlayThreeCard whichever seat calls it, and mirrors this seat's
	/// isBackSetted into watchtoggle. If seat 0 has unseen cards and its first slot shows a face,
	/// all three slots go back to backcard and the see button returns, as long as isBackSetted is
	/// false. Preconditions for that: the player is not packed or waiting, and the first slot is
	/// visible.
	/// </summary>
	public void ResetCardAndSeenData()
	{
		gplaythreecard.watchtoggle.isOn = isBackSetted;
		
		if(gplaythreecard.teenpattiplayers[0].playerdata!=null && !isBackSetted && !string.IsNullOrEmpty(gplaythreecard.teenpattiplayers[0].playerdata.actualcards) && !gplaythreecard.teenpattiplayers[0].playerdata.isSeen && !gplaythreecard.teenpattiplayers[0].playerdata.IsPack && !gplaythreecard.teenpattiplayers[0].playerdata.waiting && gplaythreecard.teenpattiplayers[0].cardimages[0].gameObject.activeSelf && gplaythreecard.teenpattiplayers[0].cardimages[0].sprite!=gplaythreecard.teenpattiplayers[0].backcard)
		{
			gplaythreecard.teenpattiplayers[0].cardimages[0].sprite = gplaythreecard.teenpattiplayers[0].backcard;
			gplaythreecard.teenpattiplayers[0].cardimages[1].sprite = gplaythreecard.teenpattiplayers[0].backcard;
			gplaythreecard.teenpattiplayers[0].cardimages[2].sprite = gplaythreecard.teenpattiplayers[0].backcard;
			
			if(!gplaythreecard.teenpattiplayers[0].mainplayerseebtn.gameObject.activeSelf)
			{
				gplaythreecard.teenpattiplayers[0].mainplayerseebtn.gameObject.SetActive(true);
			}
		}
	}
	
	//Update On Update..
	public void ControlUpdate()
	{
		// Per-frame driver for the seat's badges: pack icon, SEEN label, chip-count animations,
		// ring cleanup, KaalaJaadu hiding and the turn float animation. Later checks override
		// earlier ones in order; for example, a visible pack icon hides seenbtn.
		if(pivot.activeSelf)
		{
			if(playerdata!=null)
			{
				if(playerdata.IsPack)
				{
					packicon.gameObject.SetActive(true);
					if(seenbtn.activeSelf)
					{
						seenbtn.gameObject.SetActive(false);
					}
				}
				else
				{
					packicon.gameObject.SetActive(false);
				}
				
				
				
			}
			// A player who has seen but whose cards are still backs gets the SEEN label. In
			// KaalaJaadu mode the label text is set but the button is not shown.
			if(!playerdata.IsPack && playerdata.isSeen)
			{
				if(!IsCardSpriteChange)
				{
					if(seenbtn!=null)
					{
						if(gplaythreecard!=null)
						{
							if(!gplaythreecard.kalajadutext.Equals("KaalaJaadu"))
							{
								seenbtn.SetActive(true);
							}
						}
						seentext.text = "SEEN";
						packicon.gameObject.SetActive(false);
					}
				}
			}
			
			// With no card visible, neither the SEEN label nor the pack icon is shown.
			if(!IsCardActive)
			{
				if(seenbtn!=null)
				{
					seenbtn.gameObject.SetActive(false);
				}
				if(packicon.activeSelf)
				{
					packicon.SetActive(false);
				}
				
			}
			
			if(packicon.gameObject.activeSelf)
			{
				if(seenbtn!=null)
				{
					if(seenbtn.gameObject.activeSelf)
					{
						seenbtn.gameObject.SetActive(false);
					}
				}
				
			}

			// The flags set by AnimationOrderChange are consumed here, starting one coroutine each
			// time a flag is raised.
			if(isIncreaseAnim)
			{
				isIncreaseAnim = false;
				StartCoroutine(AnimatingIncreaseNumbers());
			}

			if(isDecreaseAnim)
			{
				isDecreaseAnim = false;
				StartCoroutine(AnimatingDecreaseNumbers());
			}

			// A zero balance is shown as blank. AnimatingDecreaseNumbers writes "0" on reaching
			// zero, and this check clears it on a later frame.
			if(chipstext.text.Equals("0"))
			{
				chipstext.text = string.Empty;
			}
			
			// The ring effect cannot outlive the winner panel.
			if(!winnerobject.gameObject.activeSelf)
			{
				if(ringeffect.gameObject.activeSelf)
				{
					ringeffect.SetActive(false);
				}
			}
			
			if(gplaythreecard!=null)
			{
				if(mainplayerseebtn!=null)
				{
					if(gplaythreecard.kalajadutext.Equals("KaalaJaadu"))
					{
						mainplayerseebtn.SetActive(false);
						seenbtn.gameObject.SetActive(false);
					}
				}
			}

			//Seen When user came.. START 
			if(gptc!=null && playerdata!=null)
			{
				// For seats other than the local player's, seenbtn mirrors whether that player has
				// seen. It is shown only when some cards are visible and none shows a face;
				// otherwise it is hidden.
				if(gptc.teenpattiplayers[0].playerdata!=null)
				{
					if(!gptc.teenpattiplayers[0].playerdata.uniqueid.Equals(playerdata.uniqueid))
					{
						if(IsCardActive)
						{
							if(playerdata.isSeen && !playerdata.IsPack && !IsCardSpriteChange)
							{
								if(!seenbtn.gameObject.activeSelf)
								{
									seenbtn.gameObject.SetActive(true);
								}
							}
							else
							{
								seenbtn.gameObject.SetActive(false);
							}
						}
						else
						{
							seenbtn.gameObject.SetActive(false);
						}
					}
				}
			}
			//Seen when user came... END

			//Idle Animation Player Side Operation
			if(isPlayerTurn)
			{
				// The float animator's object is toggled together with its enabled state, so it
				// plays only during this seat's turn. The enabled check avoids re-toggling every
				// frame.
				if (!floatanimator.enabled)
				{
					floatanimator.gameObject.SetActive(true);
					floatanimator.enabled = true;
				}
			}
			else
			{
				if (floatanimator.enabled)
				{
					floatanimator.gameObject.SetActive(false);
					floatanimator.enabled = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Starts one card's deal flight. It spawns a back-card clone of cardprefab, turned 180° and
	/// scaled to 0.4, plus an inactive copy of the target slot moved under the same parent. Setting
	/// isAnimation hands the flight to CardEmitAnimation, and both objects go into cards for
	/// cleanup.
	/// </summary>
	[ContextMenu("CreateCardAnimation")]
	public void CardCreate()
	{
		cardanimator = Instantiate(cardprefab,cardprefab.transform.localPosition,Quaternion.identity);
		cardanimator.transform.SetParent(cardprefab.transform.parent);
		cardanimator.transform.localScale = Vector3.one*0.4f;
		cardanimator.transform.localPosition = cardprefab.transform.localPosition;
		cardanimator.gameObject.SetActive(false);
		cardanimator.transform.Rotate(new Vector3(0f,0f,180f));
		
		// currentIndex must be within cardimages here.
		Transform cardslot = cardimages[currentIndex].transform;
		cardtarget = Instantiate(cardslot.gameObject,cardslot.localPosition,Quaternion.identity);
		cardtarget.SetActive(false);
		cardtarget.transform.SetParent(cardslot);
		cardtarget.transform.localPosition = Vector3.zero;
		cardtarget.transform.localScale = cardslot.localScale;
		// Reparenting after placing the copy at the slot's origin keeps its world position but
		// expresses it in the prefab parent's local space, the space CardEmitAnimation compares
		// positions in.
		cardtarget.transform.SetParent(cardprefab.transform.parent);
		
		isAnimation = true;
		cardanimator.AddComponent<CardAnimateChecking>();
		scalex = 0.4f;
		targetscalex = 0.9824393f;
		dt = 0f;
		cards.Add(cardanimator);
		cards.Add(cardtarget);
	}
	
	/// <summary>
	/// Moves the flying card toward its target on each FUpdate and chains the deal card by card
	/// until player_cards.Count slots are shown.
	/// </summary>
	void CardEmitAnimation()
	{
		if(cardanimator!=null && cardtarget!=null && isAnimation)
		{
			if(dt<1f)
			{
				dt+=Time.deltaTime;
			}
			// A table leave or switch destroys the card mid-flight and rewinds the deal to the
			// first slot.
			if(TeenPattiServer.instance.isswitchleave || TeenPattiServer.instance.isSwitchTable)
			{
				currentIndex = 0;
				Destroy(cardanimator);
			}
			if(cardanimator!=null)
			{
				cardanimator.gameObject.SetActive(true);
				// Position, scale and rotation ease toward the target. The position factor is
				// animcurve evaluated at dt*animspeed*cardspeed, so a steeper curve or higher
				// speeds shorten the flight.
				cardanimator.transform.localPosition = Vector3.Lerp(cardanimator.transform.localPosition,cardtarget.transform.localPosition,animcurve.Evaluate(dt*animspeed*cardspeed));
				scalex = Mathf.Lerp(scalex,targetscalex,dt*scalespeed);
				cardanimator.transform.localScale = Vector3.Lerp(cardanimator.transform.localScale,new Vector3(scalex,scalex,scalex),Time.deltaTime*scalespeed);
				cardanimdist = Vector3.Distance(cardanimator.transform.localPosition,cardtarget.transform.localPosition);
				cardanimator.transform.eulerAngles = Vector3.Lerp(cardanimator.transform.eulerAngles,Vector3.zero,Time.deltaTime*rotatespeed);
				
				// Arrival reveals the slot, removes both flight objects, then deals the next card
				// or finishes. With three player_cards, CardCreate runs again for slots 1 and 2,
				// then currentIndex resets to 0 and the main see button appears (hidden again in
				// KaalaJaadu mode).
				if(cardanimdist<optimaldistance)
				{
					cardimages[currentIndex].gameObject.SetActive(true);
					StartCoroutine(WaitAndActivateCard(currentIndex));
					isAnimation = false;
					Destroy(cardanimator.gameObject);
					Destroy(cardtarget.gameObject);
					currentIndex++;
					if(currentIndex<player_cards.Count)
					{
						CardCreate();
					}
					else
					{
						currentIndex = 0;
						if(mainplayerseebtn!=null)
						{
							mainplayerseebtn.SetActive(true);
							if(gplaythreecard!=null && gplaythreecard.kalajadutext.Equals("KaalaJaadu"))
							{
								mainplayerseebtn.SetActive(false);
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Re-activates the slot three times 0.1 s apart, so the card comes back if something else
	/// hides it in that window.
	/// </summary>
	IEnumerator WaitAndActivateCard(int index)
	{
		cardimages[index].gameObject.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		cardimages[index].gameObject.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		cardimages[index].gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Starts the face-up flip: cards start at 90° on Y and RotateAnimation eases them to 0. A call
	/// while a flip is running is ignored. With isJokerCard, the slot at replaceposition gets the
	/// joker sprite; callers set the face sprites before calling.
	/// </summary>
	[ContextMenu("OpenCardAnimation")]
	public void OpenCardAnimation()
	{
		if(isRotateAnim)
			return;
		
		rotatex = 90f;
		dt = 0f;
		isRotateAnim = true;
		if(isJokerCard)
		{
			StandardCard jokercard = new StandardCard(TeenPattiUtils.getCardSuitByName(jokercardname),TeenPattiUtils.getCardRankByName(jokercardname),true);
			cardimages[replaceposition].sprite = TeenPattiUtils.GetSpriteLinq(jokercard,carddb,true);
		}
	}
	
	/// <summary>
	/// Starts the closing flip and swaps every slot to backcard at once. It is ignored while a
	/// closing flip runs or when no face is up, and it clears isopened so SeeCardOperation can open
	/// the cards again.
	/// </summary>
	[ContextMenu("CloseRotateAnim")]
	public void CloseCardAnimation()
	{
		if(isCloseRotateAnim || !IsCardSpriteChange)
			return;
		
		isopened = false;
		rotatex = 90f;
		dt = 0f;
		isCloseRotateAnim = true;
		foreach(Image cardimage in cardimages)
		{
			cardimage.sprite = backcard;
		}
	}
	
	/// <summary>
	/// Opens only when every slot still shows backcard.
	/// </summary>
	public void ShowHammerCard()
	{
		if(!IsCardSpriteChange)
		{
			OpenCardAnimation();
		}
	}
	
	public void CloseHammerCard()
	{
		CloseCardAnimation();
	}
	
	/// <summary>
	/// If the first slot still shows a back, copies in the face sprites and flips them. For seats
	/// whose uniqueid differs from the logged-in player's in PlayerProfile, the cards close again
	/// after 4 s; with playerdata null they stay open.
	/// </summary>
	public void SideShowCardOpen()
	{
		if(cardimages[0].sprite == backcard)
		{
			for(int i=0;i<cardsprites.Count;i++)
			{
				cardimages[i].sprite = cardsprites[i];
			}
			OpenCardAnimation();
			if(playerdata!=null && !Singleton<PlayerProfile>.Instance.teenpattiserverplayer.uniqueid.Equals(playerdata.uniqueid))
			{
				Invoke("CloseCardAnimation",4f);
			}
		}
	}
	
	public void SideShowCloseCard()
	{
		CloseCardAnimation();
	}
	
	/// <summary>
	/// Same reveal as SideShowCardOpen, but the cards stay open.
	/// </summary>
	public void ShowOpenCard()
	{
		if(cardimages[0].sprite == backcard)
		{
			for(int i=0;i<cardsprites.Count;i++)
			{
				cardimages[i].sprite = cardsprites[i];
			}
			OpenCardAnimation();
		}
	}
	
	public void CloseOpenCard()
	{
		CloseCardAnimation();
	}
	
	void ScaleByOneOperation()
	{
		
	}
	
	/// <summary>
	/// Same easing as RotateAnimation. Once every card's Y angle reads under 10°, the angles snap
	/// to 0, the winner label is hidden and the closing flag clears.
	/// </summary>
	void RotateCloseAnimation()
	{
		if(!isCloseRotateAnim)
			return;
		
		if(dt<1f)
		{
			dt+=Time.deltaTime;
		}
		// With a constant factor the angle shrinks geometrically: at 0.2, 90 becomes 72, then
		// 57.6, and drops under 10 after about ten frames.
		rotatex = Mathf.Lerp(rotatex,0f,animcurve.Evaluate(dt*animspeed*2f));
		foreach(Image cardimage in cardimages)
		{
			Vector3 angles = cardimage.transform.eulerAngles;
			cardimage.transform.eulerAngles = new Vector3(angles.x,rotatex,angles.z);
		}
		
		if(cardimages.All(x=>x.transform.eulerAngles.y<10f))
		{
			rotatex = Mathf.Lerp(rotatex,0f,animcurve.Evaluate(dt*animspeed*2f));
			foreach(Image cardimage in cardimages)
			{
				Vector3 angles = cardimage.transform.eulerAngles;
				cardimage.transform.eulerAngles = new Vector3(angles.x,0f,angles.z);
				winnertext.gameObject.SetActive(false);
			}
			isCloseRotateAnim = false;
		}
	}
	
	/// <summary>
	/// Eases the Y angle of all card images toward 0 using the shared dt. When every angle reads
	/// under 10° it snaps them to 0, starts CardUpDownAnimation if isScaleUpDownAnimation is set,
	/// and clears the flag.
	/// </summary>
	void RotateAnimation()
	{
		if(!isRotateAnim)
			return;
		
		if(dt<1f)
		{
			dt+=Time.deltaTime;
		}
		rotatex = Mathf.Lerp(rotatex,0f,animcurve.Evaluate(dt*animspeed*2f));
		foreach(Image cardimage in cardimages)
		{
			Vector3 angles = cardimage.transform.eulerAngles;
			cardimage.transform.eulerAngles = new Vector3(angles.x,rotatex,angles.z);
		}
		
		if(cardimages.All(x=>x.transform.eulerAngles.y<10f))
		{
			rotatex = Mathf.Lerp(rotatex,0f,animcurve.Evaluate(dt*animspeed*2f));
			foreach(Image cardimage in cardimages)
			{
				Vector3 angles = cardimage.transform.eulerAngles;
				cardimage.transform.eulerAngles = new Vector3(angles.x,0f,angles.z);
			}
			if(isScaleUpDownAnimation)
			{
				StartCoroutine(CardUpDownAnimation());
			}
			isRotateAnim = false;
		}
	}
	
	/// <summary>
	/// Starts the coroutine only while the object is active, since Unity cannot start a coroutine
	/// on an inactive object.
	/// </summary>
	void ScaleUpDownAfterOnePointFiveSecond()
	{
		if(gameObject.activeSelf)
		{
			StartCoroutine(CardUpDownAnimation());
		}
	}
	
	/// <summary>
	/// Same label logic as WinnerActionOperation, without showing the panel or effects.
	/// </summary>
	public void SetWinName(string handname)
	{
		TextMeshProUGUI text = winnertext.transform.FindChild("winCards").gameObject.GetComponent<TextMeshProUGUI>();
		text.transform.parent.gameObject.SetActive(!string.IsNullOrEmpty(handname));
		text.SetText(GetWinnerLower(handname));
	}
	
	/// <summary>
	/// The bounce starts 1 s after this call.
	/// </summary>
	public void ScaleUpDown()
	{
		Invoke("ScaleUpDownAfterOnePointFiveSecond",1f);
	}
	
	/// <summary>
	/// Bounces slots 2, 1 and 0 in turn, 0.25 s apart, through each slot's CardScaleUpDown, so
	/// every slot needs that component. It then clears isScaleUpDownAnimation and hides the winner
	/// label, about 4.85 s after starting (3 × 0.25 + 0.1 + 4).
	/// </summary>
	IEnumerator CardUpDownAnimation()
	{
		for(int i=2;i>-1;i--)
		{
			CardScaleUpDown scaler = cardimages[i].GetComponent<CardScaleUpDown>();
			scaler.enabled = true;
			scaler.Animation();
			yield return new WaitForSeconds(0.25f);
		}
		yield return new WaitForSeconds(0.1f);
		isScaleUpDownAnimation = false;
		yield return new WaitForSeconds(4f);
		winnertext.gameObject.SetActive(false);
	}
	
	public void InitialPlayerToPotAnimation(string amount)
	{
		PlayerToPotAnimation(amount);
	}
	
	public void LeaveOperation()
	{
		PivotHide();
	}
	
	/// <summary>
	/// Lays out one face-down slot per card name in playerdata.actualcards, once. It returns early
	/// with no data, when already loaded, with no card string or for a waiting player. More names
	/// than slots would run past cardimages.
	/// </summary>
	public void OpenFeatureCards()
	{
		if(playerdata==null || isCardLoaded || string.IsNullOrEmpty(playerdata.actualcards) || playerdata.waiting)
			return;
		
		List<string> featurecards = TeenPattiUtils.getCards(playerdata.actualcards);
		if(featurecards.Count>0)
		{
			for(int i=0;i<featurecards.Count;i++)
			{
				cardimages[i].gameObject.SetActive(true);
				cardimages[i].sprite = backcard;
			}
			if(!gplaythreecard.kalajadutext.Equals("KaalaJaadu") && mainplayerseebtn!=null)
			{
				mainplayerseebtn.gameObject.SetActive(true);
			}
			isCardLoaded = true;
		}
	}
	
	/// <summary>
	/// Refreshes the seat from table data. The picture is downloaded only when the facebook id
	/// changed; with no id the avatar is used. The first name is shown and a chip-count animation
	/// is queued. It returns when playerdata is still null, and pldata.chips must parse as decimal.
	/// </summary>
	public void MainPlayerAssign(TablePlayer pldata)
	{
		if(playerdata==null || pldata==null)
			return;
		
		if(!string.IsNullOrEmpty(pldata.facebookid) && !playerdata.facebookid.Equals(pldata.facebookid))
		{
			PassData(pldata.facebookid);
		}
		if(string.IsNullOrEmpty(pldata.facebookid) && lrc!=null)
		{
			profilepic.sprite = lrc.avatar;
		}
		string displayname = pldata.playername;
		// Names containing whitespace are cut to the first name: TeenPattiUtils.ParseName leaves
		// the result in the static TeenPattiUtils.FirstName, which is read right after.
		if(displayname.Any(char.IsWhiteSpace))
		{
			TeenPattiUtils.ParseName(displayname);
			displayname = TeenPattiUtils.FirstName;
		}
		nametext.text = displayname;
		pronametext.SetText(displayname);
		tablenewamount = decimal.Parse(pldata.chips);
		AnimationOrderChange();
		if(!string.IsNullOrEmpty(pldata.playername))
		{
			pivot.SetActive(true);
		}
	}
	
	/// <summary>
	/// Same steps as MainPlayerAssign, for another seat.
	/// </summary>
	public void OtherPlayerAssign(TablePlayer pldata)
	{
		if(playerdata==null || pldata==null)
			return;
		
		if(!string.IsNullOrEmpty(pldata.facebookid) && !playerdata.facebookid.Equals(pldata.facebookid))
		{
			PassData(pldata.facebookid);
		}
		if(string.IsNullOrEmpty(pldata.facebookid) && lrc!=null)
		{
			profilepic.sprite = lrc.avatar;
		}
		string displayname = pldata.playername;
		if(displayname.Any(char.IsWhiteSpace))
		{
			TeenPattiUtils.ParseName(displayname);
			displayname = TeenPattiUtils.FirstName;
		}
		nametext.text = displayname;
		pronametext.SetText(displayname);
		tablenewamount = decimal.Parse(pldata.chips);
		AnimationOrderChange();
		if(!string.IsNullOrEmpty(pldata.playername))
		{
			pivot.SetActive(true);
		}
	}
	
	/// <summary>
	/// Takes pldata as the seat's data, tints packed cards dark and rebuilds cards from
	/// actualcards. Faces are shown only for an active player with isshowcard set and no slot
	/// already visible. DataSet then updates name and chips.
	/// </summary>
	public void OtherPlayerAssign(TPPlayerData pldata)
	{
		imagei++;
		if(string.IsNullOrEmpty(pldata.facebookid))
		{
			imagei = 0;
		}
		if(playerdata!=null && pldata!=null)
		{
			if(!string.IsNullOrEmpty(pldata.facebookid) && !playerdata.facebookid.Equals(pldata.facebookid))
			{
				PassData(pldata.facebookid);
			}
			if(string.IsNullOrEmpty(pldata.facebookid) && lrc!=null)
			{
				profilepic.sprite = lrc.avatar;
			}
		}
		playerdata = pldata;
		if(pldata.IsPack)
		{
			cardimages.ForEach(x=>x.color=darkcolor);
		}
		else
		{
			cardimages.ForEach(x=>x.color=whitecolor);
		}
		if(gptc==null)
		{
			gptc = Singleton<Displayer>.Instance.GetTargetViewer(typeof(GamePlayThreeCard)) as GamePlayThreeCard;
		}
		if(!string.IsNullOrEmpty(pldata.actualcards))
		{
			BuildPlayerCards(TeenPattiUtils.getCards(pldata.actualcards));
		}
		if(!pldata.IsPack && !pldata.IsLeave && !pldata.waiting)
		{
			if(!string.IsNullOrEmpty(pldata.actualcards) || player_cards.Count>0)
			{
				if(!IsCardActive && pldata.isshowcard)
				{
					for(int i=0;i<cardsprites.Count;i++)
					{
						cardimages[i].gameObject.SetActive(true);
					}
				}
			}
		}
		// While the pot object is showing, a revealing player whose slots are all hidden gets
		// cards rebuilt and shown again.
		if(!string.IsNullOrEmpty(pldata.actualcards) && !IsCardActive && gptc.potobject.activeSelf && pldata.isshowcard)
		{
			BuildPlayerCards(TeenPattiUtils.getCards(pldata.actualcards));
			for(int i=0;i<cardsprites.Count;i++)
			{
				cardimages[i].gameObject.SetActive(true);
			}
		}
		DataSet(pldata);
	}
	
	/// <summary>
	/// Rebuilds player_cards from card names and a cardsprites list in the same order. A name
	/// containing "JOKER" is flagged as a joker, and the sprites are taken from a copy made by
	/// TeenPattiUtils.Clone.
	/// </summary>
	void BuildPlayerCards(List<string> cardnames)
	{
		player_cards.Clear();
		for(int i=0;i<cardnames.Count;i++)
		{
			bool isjoker = cardnames[i].Contains("JOKER");
			player_cards.Add(new StandardCard(TeenPattiUtils.getCardSuitByName(cardnames[i]),TeenPattiUtils.getCardRankByName(cardnames[i]),isjoker));
		}
		
		List<StandardCard> temp = TeenPattiUtils.Clone(player_cards);
		cardsprites = new List<Sprite>();
		for(int i=0;i<temp.Count;i++)
		{
			bool isjoker = temp[i].StandardCardID.Contains("JOKER");
			cardsprites.Add(TeenPattiUtils.GetSpriteLinq(temp[i],carddb,isjoker));
		}
		temp.Clear();
	}
	
	/// <summary>
	/// Shows packobject and empties both bars. While packobject is visible, FillBarOperation skips
	/// its fill branch.
	/// </summary>
	public void PackOperation()
	{
		packobject.SetActive(true);
		fillimage.fillAmount = 0f;
		fillimage2.rectTransform.sizeDelta = new Vector2(191.8f,0);
	}
	
	/// <summary>
	/// Downloads the profile picture for fbid with a coroutine run on the LoadResources view, so
	/// the download is tied to that component rather than this seat. A null texture or one 16
	/// pixels wide or less falls back to the shared avatar. The callback is sent in both cases.
	/// </summary>
	public void PassData(string fbid, Action callback = null)
	{
		string pictureurl = "https://graph.facebook.com/" + fbid + "/picture?type=large";
		LoadResources loader = Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoadResources)) as LoadResources;
		loader.StartCoroutine(TeenPattiUtils.DownloadData(pictureurl, (Texture texture) =>
		{
			Texture2D picture = (Texture2D)texture;
			if(picture!=null && picture.width>16)
			{
				profilepic.sprite = null;
				Destroy(profilepic.sprite);
				profilepic.sprite = Sprite.Create(picture,new Rect(0f,0f,picture.width,picture.height),new Vector2(0.5f,0.5f),128f);
			}
			else
			{
				LoadResources resources = Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoadResources)) as LoadResources;
				profilepic.sprite = resources.avatar;
			}
			if(callback!=null)
			{
				EventSender.SendEvent(callback);
			}
		}));
	}
	
	/// <summary>
	/// Same display as PackOperation.
	/// </summary>
	public void WaitingOperation()
	{
		packobject.SetActive(true);
		fillimage.fillAmount = 0f;
		fillimage2.rectTransform.sizeDelta = new Vector2(191.8f,0);
	}
	
	public void SeattingOperation()
	{
		packobject.SetActive(false);
	}
	
	/// <summary>
	/// Like OtherPlayerAssign without the card building. When Facebook is not logged in the avatar
	/// is shown at once, though a download started just before may still replace it when it
	/// finishes.
	/// </summary>
	public void AssignPlayer(TPPlayerData tpl)
	{
		if(playerdata!=null && tpl!=null && !string.IsNullOrEmpty(tpl.facebookid) && !playerdata.facebookid.Equals(tpl.facebookid))
		{
			PassData(tpl.facebookid);
		}
		if(!FB.IsLoggedIn && lrc!=null)
		{
			profilepic.sprite = lrc.avatar;
		}
		playerdata = tpl;
		if(tpl.IsPack)
		{
			cardimages.ForEach(x=>x.color=darkcolor);
		}
		else
		{
			cardimages.ForEach(x=>x.color=whitecolor);
		}
		DataSet(tpl);
		if(!string.IsNullOrEmpty(tpl.actualcards) || player_cards.Count>0)
		{
			if(!IsCardActive && tpl.isshowcard)
			{
				for(int i=0;i<cardsprites.Count;i++)
				{
					cardimages[i].gameObject.SetActive(true);
				}
			}
		}
	}
	
	/// <summary>
	/// ResetVibrate and ResetWinner clear their flag 3 s after the call.
	/// </summary>
	public void ResetVibrate()
	{
		Invoke("ResetVibrateAfter",3f);
	}
	
	public void ResetWinner()
	{
		Invoke("ResetWinnerAfter",3f);
	}
	
	void ResetWinnerAfter()
	{
		isWinner = false;
	}
	
	/// <summary>
	/// Clears every action-in-progress flag at once; the resets and OnDisable call it.
	/// </summary>
	void ResetDuplicacy()
	{
		isChaalSimulate = false;
		isShow = false;
		isHammer = false;
		isSideShow = false;
		isShoe = false;
		isVibrate = false;
		isWinner = false;
	}
	
	void ResetVibrateAfter()
	{
		isVibrate = false;
	}
	
	/// <summary>
	/// Updates name and chips from pldata. An empty chip amount is written back into pldata as "0"
	/// before parsing. A change from tablepreviousamount queues a count animation, and pivot shows
	/// once userName is non-empty.
	/// </summary>
	public void DataSet(TPPlayerData pldata)
	{
		string displayname = pldata.userName;
		if(displayname.Any(char.IsWhiteSpace))
		{
			TeenPattiUtils.ParseName(displayname);
			displayname = TeenPattiUtils.FirstName;
		}
		nametext.text = displayname;
		pronametext.SetText(displayname);
		if(string.IsNullOrEmpty(pldata.playerChipsAmount))
		{
			pldata.playerChipsAmount = "0";
		}
		tablenewamount = decimal.Parse(pldata.playerChipsAmount);
		AnimationOrderChange();
		if(!string.IsNullOrEmpty(pldata.userName))
		{
			pivot.SetActive(true);
		}
	}
	
	IEnumerator WaitAndAnimateChips(decimal fromamount, decimal toamount)
	{
		// Lerps once per frame by deltaTime*2 from the same start values, so fromvalue never changes.
		// The loop ends only if the two values are equal on entry.
		yield return new WaitForSeconds(Time.deltaTime);
		float fromvalue = (float)fromamount;
		float tovalue = (float)toamount;
		while(fromvalue!=tovalue)
		{
			yield return new WaitForSeconds(Time.deltaTime);
			chipstext.text = Mathf.Lerp(fromvalue,tovalue,Time.deltaTime*2f).ToString("#,##0.00");
			if(tovalue==0f)
			{
				chipstext.text = string.Empty;
			}
			prochipstext.SetText(chipstext.text);
		}
	}
	
	/// <summary>
	/// Clears cards, flags and overlays for a new hand but keeps the seat's identity, and resets
	/// isSeen and waiting on playerdata. mainplayerseebtn is used without a null check, so the seat
	/// must have one.
	/// </summary>
	public void ResetMainPlayer()
	{
		
		player_cards.ForEach(x=>x=null);
		player_cards.Clear();
		currentIndex=0;
		ResetDuplicacy();
		isopened=false;
		cardimages.ForEach(x=>x.sprite=null);
		cardimages.ForEach(x=>Destroy(x.sprite));
		cardimages.ForEach(x=>x.sprite=backcard);
		cardimages.ForEach(x=>x.gameObject.SetActive(false));
		if(playerdata!=null)
		{
			 playerdata.actualcards= string.Empty;
		}
		
	   lastchaalobject.SetActive(false);
		mainplayerseebtn.SetActive(false);
		seenbtn.SetActive(false);
		 selfhammer.gameObject.SetActive(false);
		yesobject.SetActive(false);
		noobject.SetActive(false);
		
		isFill=false;
		
		isScaleUpDownAnimation=false;
		
		
		winnerobject.gameObject.SetActive(false);
		fillimage.fillAmount = 0f;
		fillimage.color = new Color(0f,1f,0f,.6f);
		fillimage2.rectTransform.sizeDelta = new Vector2(191.8f,0);
		gloweffect.gameObject.SetActive(false);
		dealerobject.SetActive(false);
		
		if(playerdata!=null)
		{
			playerdata.isSeen = false;
			playerdata.waiting = false;
		}
		
		if (playerdata != null)
		{
			playerdata.Cards.ForEach(x => x = null);
			playerdata.Cards.Clear();
		}
	}
	
	/// <summary>
	/// Like ResetMainPlayer, but also blanks uniqueid and facebookid and leaves isSeen and waiting
	/// as they are. playerdata is dereferenced without a check, so it must be set.
	/// </summary>
	public void ResetDatas()
	{
		
		currentIndex=0;
		
		ResetDuplicacy();

		isopened=false;
		
		cardimages.ForEach(x=>x.sprite=null);
		cardimages.ForEach(x=>Destroy(x.sprite));
		cardimages.ForEach(x=>x.sprite=backcard);
		cardimages.ForEach(x=>x.gameObject.SetActive(false));
		player_cards.ForEach(x=>x=null);
		player_cards.Clear();
		if(playerdata!=null)
		{
			 playerdata.actualcards= string.Empty;
		}
		
		playerdata.uniqueid = string.Empty;
		
		playerdata.facebookid = string.Empty;

		selfhammer.SetActive(false);
		
		yesobject.SetActive(false);
		noobject.SetActive(false);
		
		lastchaalobject.SetActive(false);
		seenbtn.gameObject.SetActive(false);
		
		isFill=false;
		
		fillimage.color = new Color(1f,0f,0f,0f);
		fillimage2.color = new Color(1f, 0f, 0f, 0f);
		
		isScaleUpDownAnimation=false;
		
		
		winnerobject.gameObject.SetActive(false);
		fillimage.fillAmount = 0f;
		fillimage.color = new Color(0f,1f,0f,.6f);
		fillimage2.rectTransform.sizeDelta = new Vector2(191.8f,0);
		
		gloweffect.gameObject.SetActive(false);
		dealerobject.SetActive(false);
		
		playerdata.facebookid = string.Empty;
		
		if (playerdata != null)
		{
			playerdata.Cards.ForEach(x => x = null);
			playerdata.Cards.Clear();
		}
	}
	
	/// <summary>
	/// Hides the seat. The picture goes back to the avatar, cards go to backcard and are hidden,
	/// the bars become transparent, and playerdata.Reset() runs. LeaveOperation and OnDisable both
	/// call it.
	/// </summary>
	public void PivotHide()
	{
		imagei=0;
		
		
		
		profilepic.sprite = null;
		Destroy(profilepic.sprite);
		if(profilepic!=null && lrc!=null && profilepic.sprite!=lrc.avatar)
		{
			profilepic.sprite = lrc.avatar;
		}
		
		pivot.SetActive(false);
		
		isAnimation = false;
		cardimages.ForEach(x=>x.sprite=null);
		cardimages.ForEach(x=>Destroy(x.sprite));
		cardimages.ForEach(x=>x.sprite=backcard);
		cardimages.ForEach(x=>x.gameObject.SetActive(false));
		isopened=false;
		
		lastchaalobject.SetActive(false);
		fillimage.color = new Color(1f,0f,0f,0f);
		fillimage2.color = new Color(1f, 0f, 0f, 0f);
		if(playerdata!=null)
		{
			playerdata.Reset();
		}
		
	
	}
	
	public void ResetAnimation()
	{
		isAnimation = false;
	}
	/// <summary>
	/// Set when the player looks at the cards; cleared by CloseCardAnimation and the resets.
	/// SeeCardOperation ignores calls while it is set.
	/// </summary>
	public bool isopened = false;
	/// <summary>
	/// Set by SeeCardOperation. Once true, ResetCardAndSeenData stops turning the local player's
	/// cards face down and watchtoggle shows on; no method here clears it.
	/// </summary>
	public bool isBackSetted = false;
	/// <summary>
	/// Puts the face sprites into the slots and starts the flip. If the first slot still shows
	/// backcard afterwards, for example because cardsprites is empty, it only records the state and
	/// skips the flip.
	/// </summary>
	public void SeeCardOperation()
	{
		if(isopened)
			return;
		
		
		
		for(int i=0;i<cardsprites.Count;i++)
		{
			cardimages[i].sprite = null;
			Destroy(cardimages[i].sprite);
		}
		
		
		for(int i=0;i<cardsprites.Count;i++)
		{
			cardimages[i].sprite = cardsprites[i];
		}
		
		isopened=true;
		isBackSetted = true;
		
		if(cardimages[0].sprite == backcard)
			return;
		
		if(!isRotateAnim)
			OpenCardAnimation();		
	}
	
	/// <summary>
	/// For a player who has seen and opened the cards, re-applies the faces and flips again if the
	/// first slot has gone back to backcard.
	/// </summary>
	public void OpenCardAnimation1Zeroth()
	{
		if(playerdata.isSeen)
		{
			if(isopened)
			{
				if(cardimages[0].sprite == backcard)
				{
					for(int i=0;i<cardsprites.Count;i++)
					{
						cardimages[i].sprite = cardsprites[i];
					}
					OpenCardAnimation();	
				}
			}
		}
	}
	
	public string minbootamountstr;
	public string lastchaalamountstr;
	/// <summary>
	/// Both strings must parse as decimal; the raw strings are kept alongside the parsed values.
	/// </summary>
	public void SetBootChaalAmount(string bootamount,string lastchaal)
	{
		minbootamount = decimal.Parse(bootamount);
		lastchaalamount = decimal.Parse(lastchaal);
		minbootamountstr = bootamount;
		lastchaalamountstr = lastchaal;
	}

	//Reset Dealer Script..
	public bool IsResetDealer = false;
	void ResetDealer()
	{
		IsResetDealer = false;
	}
	/// <summary>
	/// Turning the dealer marker on starts a 5 s window in which calls can only turn it on, and
	/// calls with false are ignored. After the window, false hides it. Example: true at 0 s and
	/// false at 3 s leave it shown; false at 6 s hides it.
	/// </summary>
	public void DealerOperation(bool isdealer)
	{
		if(IsResetDealer)
		{
			if(isdealer)
			{
				dealerobject.SetActive(true);
			}
			return;
		}
		if(isdealer)
		{
			if(!IsResetDealer)
			{
				IsResetDealer = true;
				dealerobject.SetActive(true);
				Invoke("ResetDealer",5f);
			}
		}
		else
		{
			dealerobject.SetActive(false);
			if(gptc!=null)
			{
				if(gptc.teenpattiplayers[0].playerdata!=null)
				{
					if(gptc.teenpattiplayers[0].playerdata.uniqueid.Equals(playerdata.uniqueid))
					{
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Rebuilds cards and sprites and shows a slot for each card, but only when the given names
	/// differ from playerdata.Cards. Two lists count as the same when their counts match and every
	/// known id appears in the new list, so A,A,B against A,B,B is treated as unchanged.
	/// playerdata.Cards itself is not updated here.
	/// </summary>
	public void CheckAndShowCard(List<string> cards)
	{
		


		if(playerdata!=null)
		{
			if(playerdata.actualcards!=null)
			{
				if(playerdata.Cards.Count == cards.Count)
				{
					
					List<string>newcards = new List<string>();
					if (playerdata.Cards != null)
					{
						playerdata.Cards.ForEach(x => newcards.Add(x.StandardCardID));
						
						bool isequal = (newcards.All(cards.Contains)) && newcards.Count == cards.Count;
						
						if(!isequal)
						{
							
							player_cards.ForEach(x => x = null);

							player_cards.Clear();
							
							
							player_cards.Clear();
							for (int i = 0; i < cards.Count; i++)
							{
								var isjoker = cards[i].Contains(@"JOKER");
								
								var playercard = new StandardCard(TeenPattiUtils.getCardSuitByName(cards[i]), TeenPattiUtils.getCardRankByName(cards[i]), isjoker);
								
								player_cards.Add(playercard);
							}
							
							List<StandardCard> temp = TeenPattiUtils.Clone(player_cards);
							
							cardsprites = new List<Sprite>();
							for (int i = 0; i < temp.Count; i++)
							{
								
								bool isjoker = temp[i].StandardCardID.Contains("JOKER");
								
								cardsprites.Add(TeenPattiUtils.GetSpriteLinq(temp[i], carddb, isjoker));
							}
							

							temp.ForEach( x => x = null);
							
							temp.Clear();
							
							for(int i=0;i<cardsprites.Count;i++)
							{
								if(!cardimages[i].gameObject.activeSelf)
								{
									cardimages[i].gameObject.SetActive(true);
								}
							}
							
							if(cards.Count == 1)
							{
								for(int i=1;i<cards.Count;i++)
								{
									cardimages[i].gameObject.SetActive(false);
								}
							}
							
						}
						else
						{
							
						}
					}
					
				}
				else
				{

					player_cards.ForEach(x => x = null);
					player_cards.Clear();
					        
									
					for (int i = 0; i < cards.Count; i++)
					{
						var isjoker = cards[i].Contains(@"JOKER");
						
						var playercard = new StandardCard(TeenPattiUtils.getCardSuitByName(cards[i]), TeenPattiUtils.getCardRankByName(cards[i]), isjoker);
						
						player_cards.Add(playercard);
					}
					
					List<StandardCard> temp = TeenPattiUtils.Clone(player_cards);
									
					cardsprites = new List<Sprite>();
					for (int i = 0; i < temp.Count; i++)
					{
						
						bool isjoker = temp[i].StandardCardID.Contains("JOKER");
						
						cardsprites.Add(TeenPattiUtils.GetSpriteLinq(temp[i], carddb, isjoker));
					}
					for(int i=0;i<cardsprites.Count;i++)
					{
						if(!cardimages[i].gameObject.activeSelf)
						{
							cardimages[i].gameObject.SetActive(true);
						}
					}
					
					if(cards.Count == 1)
					{
						for(int i=1;i<cards.Count;i++)
						{
							cardimages[i].gameObject.SetActive(false);
						}
					}
					
					temp.ForEach(x=>x = null);
					temp.Clear();
				}
			}
		}
	}
	
	/// <summary>
	/// Alpha ping-pongs 0→1→0 over every 2 s of game time.
	/// </summary>
	void PlayerGlow()
	{
		float a = Mathf.PingPong(Time.time, 1);
		gloweffect.color = new Color(1f,1f,1f,a);
	}
	
	/// <summary>
	/// Advances the turn timer while isFill is set and the seat is not packed. Otherwise it resets
	/// timer, bars and glow on every call, and while packed it also zeroes fillimage2's height.
	/// </summary>
	void FillBarOperation()
	{
		if(isFill && !packobject.activeSelf)
		{
				
				filltimer-=Time.deltaTime*fillspeed;
				percentage = (maxtime-filltimer)/maxtime;
				
				PlayerGlow();
				
				// Above 80% both bars pulse between translucent red and black at speeda; below
				// that they are green. isRed reports which colour is active.
				Color decrclr = Color.Lerp(new Color(1,0,0,transparency),Color.black,Mathf.PingPong(Time.time*speeda,1f));
				
				gloweffect.gameObject.SetActive(true);
				
				if(!fillimage2.gameObject.activeSelf)
				{
					fillimage2.gameObject.SetActive(true);
				}
				
				if(percentage>0.8f)
				{
					fillimage.color = new Color(decrclr.r,decrclr.g,decrclr.b,transparency);
					fillimage2.color = new Color(decrclr.r,decrclr.g,decrclr.b,transparency);
					isRed = true;
				}
				else
				{
					fillimage.color = new Color(0,1,0,transparency);
					fillimage2.color = new Color(0,1,0,transparency);
					isRed = false;
				}
			
			fillimage.fillAmount = percentage;
			fillimage2.rectTransform.sizeDelta = new Vector2(191.8f,250f*percentage*0.95f);
		}
		else
		{
			filltimer = 0;
			fillimage.fillAmount = 0;
			fillimage.color = new Color(0f,1f,0f,.6f);
			fillimage2.rectTransform.sizeDelta = new Vector2(191.8f,0);
			gloweffect.gameObject.SetActive(false);
			isonetime = false;
		}
		
		// While packed, fillimage keeps the last percentage but fillimage2's height is forced to
		// zero.
		if(packobject.gameObject.activeSelf)
		{
			fillimage.fillAmount = percentage;
			fillimage2.rectTransform.sizeDelta = new Vector2(191.8f,250f*percentage*0f);
		}
	}

	//Amount Text for Observer Animation
	void TableAmountOperation(string amount)
	{
		
	}
	
	/// <summary>
	/// Chip value currently displayed; the number coroutines step it toward tablenewamount.
	/// </summary>
	public decimal tablepreviousamount = 0;
	
	/// <summary>
	/// Target chip value, set from parsed server chips by the assign methods and DataSet.
	/// </summary>
	public decimal tablenewamount = 0;
	
	decimal tabletempamount = 0;

	//Animating Number Operation
	#region Animating Number Operation
	
	public bool IsNumericAnimating = false;

	public bool isIncreaseAnim = false;
	
	public bool isDecreaseAnim = false;
	
	/// <summary>
	/// Step size per frame for the chip count animations.
	/// </summary>
	decimal numericspeed = 100;

	/// <summary>
	/// Equal amounts queue nothing. The flags are picked up by ControlUpdate on its next frame.
	/// </summary>
	void AnimationOrderChange()
	{
		if(tablepreviousamount<tablenewamount)
		{
			isIncreaseAnim = true;
		}
		if(tablepreviousamount>tablenewamount)
		{
			isDecreaseAnim = true;
		}
	}


	
	
	
	/// <summary>
	/// Steps the displayed amount up by numericspeed per frame until it reaches or passes the
	/// target, then snaps to it. timer grows by 50 per pass from 10, so the tenth pass (510) snaps
	/// whatever remains. Example: 0 to 250 shows 100, 200, then 300 ≥ 250 and snaps to 250.
	/// </summary>
	IEnumerator AnimatingIncreaseNumbers()
	{
		//Auto Game Over Internet off, row screen not update. START
		decimal timer = 10;
		//Auto Game Over Internet off, row screen not update. END
		while(tablepreviousamount!=tablenewamount)
		{
			//Auto Game Over Internet off, row screen not update. START
			timer+=50;
			//Auto Game Over Internet off, row screen not update. END
			if(tablepreviousamount<tablenewamount)
			{
				tablepreviousamount += ((1) * numericspeed);
				chipstext.text = TeenPattiUtils.AddCommasOrConvertToLAndCr(tablepreviousamount);
				prochipstext.SetText(chipstext.text);
			}
			
			//Auto Game Over Internet off, row screen not update. START
			yield return new WaitForSeconds(1*Time.smoothDeltaTime);
			if(timer>500)
			{
				tablepreviousamount = tablenewamount;
					chipstext.text = TeenPattiUtils.AddCommasOrConvertToLAndCr(tablepreviousamount);
					prochipstext.SetText(chipstext.text);
				
				yield break;
			}

			if(tablepreviousamount>=tablenewamount)
			{
				tablepreviousamount = tablenewamount;
					chipstext.text = TeenPattiUtils.AddCommasOrConvertToLAndCr(tablepreviousamount);
					prochipstext.SetText(chipstext.text);
				yield break;
			}
			//Auto Game Over Internet off, row screen not update. END
		}
		
		if(tablenewamount == 0)
		{
			chipstext.text = string.Empty;
			prochipstext.SetText(chipstext.text);
		}

		yield return new WaitForSeconds(Time.deltaTime);
	}
	
	/// <summary>
	/// Mirror of AnimatingIncreaseNumbers counting down. On a zero target the chips text shows "0"
	/// (which ControlUpdate then blanks) and the TMP text is emptied.
	/// </summary>
	IEnumerator AnimatingDecreaseNumbers()
	{
		
		//Auto Game Over Internet off, row screen not update. START
		decimal timer = 10;
		//Auto Game Over Internet off, row screen not update. END
		while(tablepreviousamount!=tablenewamount)
		{
			//Auto Game Over Internet off, row screen not update. START
			timer+=50;
			//Auto Game Over Internet off, row screen not update. END
			if(tablepreviousamount>tablenewamount)
			{
				tablepreviousamount -= ((1) * numericspeed);
				chipstext.text = TeenPattiUtils.AddCommasOrConvertToLAndCr(tablepreviousamount);
				prochipstext.SetText(chipstext.text);
			}
			
			//Auto Game Over Internet off, row screen not update. START
			yield return new WaitForSeconds(1*Time.smoothDeltaTime);
			if(timer>500)
			{
				tablepreviousamount = tablenewamount;
					chipstext.text = TeenPattiUtils.AddCommasOrConvertToLAndCr(tablepreviousamount);
					prochipstext.SetText(chipstext.text);
					yield break;
			}

			if(tablepreviousamount<=tablenewamount)
			{
				tablepreviousamount = tablenewamount;
					chipstext.text = TeenPattiUtils.AddCommasOrConvertToLAndCr(tablepreviousamount);
					prochipstext.SetText(chipstext.text);
				yield break;
			}
			//Auto Game Over Internet off, row screen not update. END
		}
		if(tablenewamount == 0)
		{
			chipstext.text = "0";
			prochipstext.SetText(string.Empty);
		}
		yield return new WaitForSeconds(Time.deltaTime);
		
	}
	
	#endregion

	public float mintime = 0f;
	
	public float maxtime;
	
	public bool isFill = false;
	
	float filltimer = 0f;
	
	public float fillspeed = 1.1f;
	
	public float transparency = 0.88f; 
	
	float percentage = 0f;
	
	bool isonetime = false;
	
	float filltimer2 = 0f;
	
	public bool isRed = false;
	
	float alpha = 1f;
	
	public float speeda = 1f;

	bool isSliderOn = false;
	
	public bool sideshowgoesreceive = false;
	
	public float barspeed = 0.1f;
	
	/// <summary>
	/// Starts or stops the turn timer bar. filltimer starts at min and drops by fillspeed per
	/// second, and progress is (max - filltimer) / max. Example with min = max = 10 and fillspeed
	/// 1.1: after 5 s filltimer is 4.5 and progress 0.55. The bar turns red after about 7.3 s, when
	/// filltimer drops below 2.
	/// </summary>
	public void FillImageOperation(bool fill,float min,float max)
	{
		isFill = fill;
		mintime = min;
		maxtime = max;
		filltimer = min;
	}

	/// <summary>
	/// Spawns a chip clone from playertopot, and its ChipsAnimator flies amount to the pot and
	/// sends handler. The clone is tracked in cards, and isChaalSimulate clears 3 s later.
	/// </summary>
	public void PlayerToPotAnimation(string amount, Action handler = null)
	{
		GameObject clone = Instantiate(playertopot,playertopot.transform.position,Quaternion.identity);
		clone.transform.SetParent(playertopot.transform.parent);
		clone.gameObject.transform.localScale = new Vector3(1f,1f,1f);
		clone.transform.localPosition = playertopot.transform.localPosition;
		clone.transform.gameObject.SetActive(true);
		clone.transform.GetComponent<ChipsAnimator>().PlayerToPotOperation(amount,this, handler);
		cards.Add(clone);
		Invoke("ResetChaalSimulate",3f);
	}
	
	void ResetChaalSimulate()
	{
		isChaalSimulate = false;
	}
	
	/// <summary>
	/// Same as ShowAnimation but starts from mainplayershowtarget and leaves isShow unchanged.
	/// </summary>
	public void MainShowAnimation(GameObject target, Action handler = null)
	{
		GameObject clone = Instantiate(showanimcontrol,showanimcontrol.transform.position,Quaternion.identity);
		clone.transform.SetParent(showanimcontrol.transform.parent);
		clone.transform.localScale = new Vector3(0.7930498f,0.7930498f,0.7930498f);
		clone.transform.localPosition = showanimcontrol.transform.localPosition;
		clone.transform.gameObject.SetActive(true);
		clone.transform.GetComponent<ShowAnimator>().SetTarget(mainplayershowtarget,target);
		clone.transform.GetComponent<ShowAnimator>().PlayerToShowOperation(handler);
		cards.Add(clone);
	}
	
	public void ShowAnimation(GameObject target, Action handler = null)
	{
		GameObject clone = Instantiate(showanimcontrol,showanimcontrol.transform.position,Quaternion.identity);
		clone.transform.SetParent(showanimcontrol.transform.parent);
		clone.transform.localScale = new Vector3(0.7930498f,0.7930498f,0.7930498f);
		clone.transform.localPosition = showanimcontrol.transform.localPosition;
		clone.transform.gameObject.SetActive(true);
		clone.transform.GetComponent<ShowAnimator>().SetTarget(showtarget,target);
		clone.transform.GetComponent<ShowAnimator>().PlayerToShowOperation(handler);
		cards.Add(clone);
		Invoke("ResetShow",3f);
	}
	
	void ResetShow()
	{
		isShow = false;
	}
	
	/// <summary>
	/// Spawns a chip clone that flies from the pot to this seat and plays the "chipcollect" sound
	/// through SoundPage.
	/// </summary>
	public void PotToPlayerAnimation(string amount, Action handler = null)
	{
		GameObject clone = Instantiate(pottoplayer,pottoplayer.transform.position,Quaternion.identity);
		clone.transform.SetParent(pottoplayer.transform.parent);
		clone.transform.localScale = new Vector3(1.420049f,1.420049f,1.420049f);
		clone.transform.localPosition = pottoplayer.transform.localPosition;
		clone.transform.gameObject.SetActive(true);
		clone.transform.GetComponent<ChipsAnimator>().PotToPlayerOperation(amount,this, handler);
		cards.Add(clone);
		SoundPage sp = Singleton<Displayer>.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
		EventSender.SendEvent<string>(sp.playsoundbystate,"chipcollect");
	}
	
	/// <summary>
	/// Requester side of a side show: shows the outgoing panel, runs the sliders and pings the
	/// target up to 10 times, 1.5 s apart. When it ends, the panel is hidden, the sliders reset and
	/// handler is sent. "No" shows if no response flag was set, the yes/no objects hide 1 s later
	/// and the flag clears. All of this requires downmenusideshow to be assigned.
	/// </summary>
	public void SideShowAnimationGoes(GameObject target, Action handler = null)
	{
		isSliderOn = true;
		GamePlayThreeCard gp = Singleton<Displayer>.Instance.GetTargetViewer(typeof(GamePlayThreeCard)) as GamePlayThreeCard;
		if(gp.teenpattiplayers[0].downmenusideshow == null)
		{
			
		}
		if(downmenusideshow!=null && downmenusideshowgoes!=null && downmenusideshowreceiver!=null)
		{
			downmenusideshow.SetActive(true);
			downmenusideshowgoes.SetActive(true);
			
			downmenusideshowreceiver.SetActive(false);
		}
		StartCoroutine(SideShowAnimationEnumTimesWaitExtra(target.GetComponent<TeenPattiPlayer>(),10,delegate() {
			isSliderOn = false;
			if(downmenusideshow!=null)
			{
				downmenusideshow.SetActive(false);
				//reset slider
				goesslider.value = 0;
				receiverslider.value = 0;
				slidervalue = 0;
				isSliderOn = false;
				EventSender.SendEvent(handler);
				if(sideshowgoesreceive)
				{
				
				}
				else
				{
					noobject.SetActive(true);
				}
				Invoke("DeaactiveYesNo",1f);
				sideshowgoesreceive = false;
			}
		}));
		Invoke("ResetSideShowAnim",3f);
	}
	
	void ResetSideShowAnim()
	{
		isSideShow = false;
	}
	
	/// <summary>
	/// Spawns a shoe at this seat's hammerfrom position, under pottoplayer's parent, and
	/// ShoeAnimator flies it to the target's hammerfrom.
	/// </summary>
	public void ShoeAnimation(GameObject target,Action handler = null)
	{
		GameObject clone = Instantiate(shoeprefab,shoeprefab.transform.position,Quaternion.identity);
		clone.transform.SetParent(pottoplayer.transform.parent);
		clone.transform.localScale = new Vector3(.710427f,.710427f,.710427f);
		clone.transform.localPosition = hammerfrom.transform.localPosition;
		
		clone.transform.gameObject.SetActive(true);
		clone.transform.GetComponent<ShoeAnimator>().SetTarget(clone,target.GetComponent<TeenPattiPlayer>().hammerfrom);
		cards.Add(clone);
	}
	
	public void ResetWinnerObjectPosition()
	{
	}
	
	/// <summary>
	/// Shared fill value for WaitAndReceive, so two runs at once would share one counter.
	/// </summary>
	public float receive = 0;

	
	/// <summary>
	/// Fills img from the current receive value to 1 in about 1/barspeed seconds: about 10 s at the
	/// default 0.1.
	/// </summary>
	IEnumerator WaitAndReceive(Image img)
	{
		while(receive < 1f)
		{
			receive += Time.deltaTime*barspeed;
			yield return new WaitForSeconds(Time.deltaTime);
			img.fillAmount = receive;
			if(receive >= 1)
			{
				yield break;
			}
		}
		yield return new WaitForSeconds(1f);
	}

	/// <summary>
	/// Receiver side: opens the receiving panel on seat 0, the local player, and pings the target
	/// up to 10 times. On completion handler is sent before this seat's panel is hidden, then "no"
	/// shows if no response flag was set.
	/// </summary>
	public void SideShowAnimationReceive(GameObject target, Action handler = null,bool isreceive = false)
	{
		receive = 0;
		GamePlayThreeCard gp = Singleton<Displayer>.Instance.GetTargetViewer(typeof(GamePlayThreeCard)) as GamePlayThreeCard;
		isSliderOn = true;
		if(gp.teenpattiplayers[0].downmenusideshow!=null && gp.teenpattiplayers[0].downmenusideshowgoes!=null && gp.teenpattiplayers[0].downmenusideshowreceiver!=null)
		{
			gp.teenpattiplayers[0].downmenusideshow.SetActive(true);
			gp.teenpattiplayers[0].downmenusideshowgoes.SetActive(false);
			gp.teenpattiplayers[0].downmenusideshowreceiver.SetActive(true);
		}
		if(gp.teenpattiplayers[0].downmenusideshow!=null && gp.teenpattiplayers[0].downmenusideshowgoes!=null && gp.teenpattiplayers[0].downmenusideshowreceiver!=null)
		{
			if(isreceive)
			{
				gp.teenpattiplayers[0].downmenusideshow.SetActive(true);
				gp.teenpattiplayers[0].downmenusideshowgoes.SetActive(false);
				gp.teenpattiplayers[0].downmenusideshowreceiver.SetActive(true);
			}
		}
		StartCoroutine(SideShowAnimationEnumTimesWaitExtra(target.GetComponent<TeenPattiPlayer>(),10,delegate() {
			isSliderOn = false;
			if(downmenusideshow!=null)
			{
				EventSender.SendEvent(handler);
				//reset slider
				goesslider.value = 0;
				receiverslider.value = 0;
				slidervalue = 0;
				isSliderOn = false;
				
				downmenusideshow.SetActive(false);
				if(sideshowgoesreceive)
				{
					
				}
				else
				{
					noobject.SetActive(true);
				}
				Invoke("DeaactiveYesNo",1f);
				sideshowgoesreceive = false;
			}
		}));
		Invoke("ResetSideShowAnim",3f);
	}
	
	/// <summary>
	/// Shows one of the yes/no badges; both are hidden 1 s later.
	/// </summary>
	public void ActiveYesNo(bool isyes)
	{
		if(isyes)
		{
			yesobject.SetActive(true);
			noobject.SetActive(false);
		
		}
		else
		{
			noobject.SetActive(true);
			yesobject.SetActive(false);
			
		}
		
		Invoke("DeaactiveYesNo",1f);
	}
	
	void DeaactiveYesNo()
	{
		yesobject.SetActive(false);
		noobject.SetActive(false);
	}
	
	
	/// <summary>
	/// Plays the hammer flight and a "Forced SideShow" label toward the target. After 1.5 s the
	/// hammer's final move starts. The skippings flag skips the ping effects.
	/// </summary>
	public void HammerAnimation(GameObject target, Action handler = null)
	{
		GameObject clone = Instantiate(hammeranimcontrol,hammeranimcontrol.transform.position,Quaternion.identity);
		clone.transform.SetParent(hammeranimcontrol.transform.parent);
		clone.transform.localScale = new Vector3(.4969999f,.4969999f,.4969999f);
		clone.transform.localPosition = hammerfrom.transform.localPosition;
		
		clone.transform.gameObject.SetActive(true);
		clone.transform.GetComponent<HammerAnimator>().SetTarget(hammerfrom,target.GetComponent<TeenPattiPlayer>().hammertarget,target.GetComponent<TeenPattiPlayer>().toptarget,target.GetComponent<TeenPattiPlayer>());
		cards.Add(clone);
		
		// The "Forced SideShow" label flies from this seat's sideshowtarget to the target's.
		GameObject textclone = Instantiate(forcetextanimator,forcetextanimator.transform.position,Quaternion.identity);
		textclone.transform.SetParent(forcetextanimator.transform.parent);
		textclone.transform.localScale = Vector3.one;
		textclone.transform.localPosition = forcetextanimator.transform.localPosition;
		
		textclone.transform.gameObject.SetActive(true);
		textclone.transform.GetComponent<ForceSideShowAnimator>().ForceTextOperation(sideshowtarget,target.GetComponent<TeenPattiPlayer>().sideshowtarget,"Forced SideShow",null);
		cards.Add(textclone);
		StartCoroutine(SideShowAnimationEnumTimes(target.GetComponent<TeenPattiPlayer>(),2,delegate() {
			clone.transform.GetComponent<HammerAnimator>().PlayerToShowOperation(handler);
			yesobject.SetActive(false);
			noobject.SetActive(false);
			Invoke("DeaactiveYesNo",1f);
		},true));

		// isHammer clears 3 s after the call.
		Invoke("ResetHammer",3f);
	}
	
	void ResetHammer()
	{
		isHammer = false;
	}
	
	void DeactiveYesNo()
	{
		yesobject.SetActive(false);
		noobject.SetActive(false);
	}
	
	/// <summary>
	/// Editor context-menu preview of the ping burst aimed at dummytarget.
	/// </summary>
	[ContextMenu("CheckSideShowAnimation")]
	void SideShowAnimationCheck()
	{
		StartCoroutine(SideShowAnimationEnumTimes(2,null));
	}
	
	/// <summary>
	/// Editor preview of HammerAnimation aimed at dummytarget, without the yes/no handling.
	/// </summary>
	[ContextMenu("HammerAnimation")]
	void HammerAnimationCheck()
	{
		GameObject clone = Instantiate(hammeranimcontrol,hammeranimcontrol.transform.position,Quaternion.identity);
		clone.transform.SetParent(hammeranimcontrol.transform.parent);
		clone.transform.localScale = new Vector3(.4969999f,.4969999f,.4969999f);
		clone.transform.localPosition = hammerfrom.transform.localPosition;
		
		clone.transform.gameObject.SetActive(true);
		clone.transform.GetComponent<HammerAnimator>().SetTarget(hammerfrom,dummytarget.GetComponent<TeenPattiPlayer>().hammertarget,dummytarget.GetComponent<TeenPattiPlayer>().toptarget,dummytarget.GetComponent<TeenPattiPlayer>());
		cards.Add(clone);
		
		GameObject textclone = Instantiate(forcetextanimator,forcetextanimator.transform.position,Quaternion.identity);
		textclone.transform.SetParent(forcetextanimator.transform.parent);
		textclone.transform.localScale = Vector3.one;
		textclone.transform.localPosition = forcetextanimator.transform.localPosition;
		
		textclone.transform.gameObject.SetActive(true);
		textclone.transform.GetComponent<ForceSideShowAnimator>().ForceTextOperation(sideshowtarget,dummytarget.GetComponent<TeenPattiPlayer>().sideshowtarget,"Forced SideShow",null);
		cards.Add(textclone);
		
		StartCoroutine(SideShowAnimationEnumTimes(2,delegate() {
			clone.transform.GetComponent<HammerAnimator>().PlayerToShowOperation(null);
		}));
	}
	
	/// <summary>
	/// Stops as soon as sideshowgoesreceive is set and runs handler. If the pings run out, handler
	/// runs all the same, so the panel closes on "no".
	/// </summary>
	IEnumerator SideShowAnimationEnumTimesWaitExtra(TeenPattiPlayer target,int times, Action handler = null)
	{
		int i = 0;
		while(i<times)
		{
			if(sideshowgoesreceive)
			{
				if(handler!=null)
				{
					EventSender.SendEvent(handler);
				}
				yield break;
			}
			// Each pass starts a five-ping burst. The flag is checked once per 1.5 s, so a
			// response is noticed up to 1.5 s after it is set.
			if(!sideshowgoesreceive)
			{
				StartCoroutine(SideShowAnimationEnum(target));
				if(i == times -1)
				{
				}
			}
			
			yield return new WaitForSeconds (1.5f);
			i = i+1;
		}
		
		if(handler!=null)
		{
			EventSender.SendEvent(handler);
		}
	}

	/// <summary>
	/// Sets the response flag for 3 s, so a running SideShowAnimationEnumTimesWaitExtra that checks
	/// within that window ends early.
	/// </summary>
	public void SideShowRecieveEnable()
	{
		sideshowgoesreceive = true;
		Invoke("SideShowFalse",3f);
	}

	void SideShowFalse()
	{
		sideshowgoesreceive = false;
	}
	
	/// <summary>
	/// Handler is sent at the start of the last pass, (times - 1) × 1.5 s after the start; with
	/// times 2 that is 1.5 s. The coroutine then waits one more 1.5 s.
	/// </summary>
	IEnumerator SideShowAnimationEnumTimes(TeenPattiPlayer target,int times, Action handler = null,bool skippings = false)
	{
		int i = 0;
		while(i<times)
		{
			if(!skippings)
			{
				StartCoroutine(SideShowAnimationEnum(target));
			}
			if(i == times -1)
			{
				if(handler!=null)
				{
					EventSender.SendEvent(handler);
				}
			}
			
			yield return new WaitForSeconds (1.5f);
			i = i+1;
		}
			
	}
	
	IEnumerator SideShowAnimationEnumTimes(int times, Action handler = null)
	{
		int i = 0;
		while(i<times)
		{
			StartCoroutine(SideShowAnimationEnum());
			if(i == times -1)
			{
				if(handler!=null)
				{
					EventSender.SendEvent(handler);
				}
			}
			
			yield return new WaitForSeconds (1.5f);
			i = i+1;
		}
			
	}
	
	/// <summary>
	/// Spawns five ping clones about 0.03 s apart with alpha 1, 0.8, 0.6, 0.4 and 0.2. Each clone
	/// is configured only if it and its SideShowAnimator still exist after the short wait.
	/// </summary>
	IEnumerator SideShowAnimationEnum(TeenPattiPlayer target)
	{
		float color = 1;
		for(int i=0;i<5;i++)
		{
			
			GameObject clone = Instantiate(sideshowanimcontrol,sideshowanimcontrol.transform.position,Quaternion.identity);
			clone.transform.SetParent(sideshowanimcontrol.transform.parent);
			clone.transform.localScale = Vector3.one*1.519429f;
			clone.transform.localPosition = sideshowanimcontrol.transform.localPosition;
			clone.transform.gameObject.SetActive(true);
			yield return new WaitForSeconds(0.01f);
			if (clone != null && clone.GetComponent<SideShowAnimator>() != null)
			{
				clone.GetComponent<SideShowAnimator>().sideshowimage.color = new Color(1,1,1,color);
				color = color - 0.2f;
				clone.GetComponent<SideShowAnimator>().SetTarget(sideshowtarget,target.sideshowtarget,target);
				
				clone.GetComponent<SideShowAnimator>().PlayerToShowOperation(null);
			
				cards.Add(clone);
			}
			yield return new WaitForSeconds(0.02f);
		}
	}
	
	/// <summary>
	/// Same burst aimed at dummytarget, configured at once without the existence check.
	/// </summary>
	IEnumerator SideShowAnimationEnum()
	{
		float color = 1;
		for(int i=0;i<5;i++)
		{
			
			GameObject clone = Instantiate(sideshowanimcontrol,sideshowanimcontrol.transform.position,Quaternion.identity);
			clone.transform.SetParent(sideshowanimcontrol.transform.parent);
			clone.transform.localScale = Vector3.one*1.519429f;
			clone.transform.localPosition = sideshowanimcontrol.transform.localPosition;
			clone.transform.gameObject.SetActive(true);
			clone.transform.GetComponent<SideShowAnimator>().sideshowimage.color = new Color(1,1,1,color);
			color = color - 0.2f;
			clone.transform.GetComponent<SideShowAnimator>().SetTarget(sideshowtarget,dummytarget.GetComponent<TeenPattiPlayer>().sideshowtarget,dummytarget.GetComponent<TeenPattiPlayer>());
			
			clone.transform.GetComponent<SideShowAnimator>().PlayerToShowOperation(null);
			
			cards.Add(clone);
			yield return new WaitForSeconds(0.02f);
		}
	}
	
	/// <summary>
	/// Clears flags and hides the seat via PivotHide, which also calls playerdata.Reset(). Any
	/// tracked clones still alive are then destroyed and the list emptied.
	/// </summary>
	void OnDisable()
	{
		ResetDuplicacy();
		ResetAnimation();
		PivotHide();
		isopened = false;
		isFill = false;
		isAnimation = false;
		IsCardAnim = false;
		isCloseRotateAnim = false;
		isRotateAnim = false;
		
		for(int i=0;i<cards.Count;i++)
		{
			if(cards[i]!=null)
			Destroy(cards[i].gameObject);
		}
		cards.Clear();
	}
	
	/// <summary>
	/// Shows the variation label with a fixed message; StopVariationAnimating hides it again.
	/// </summary>
	public void SelectVariationAnimating()
	{
		if(!selectvariationtext.gameObject.activeSelf)
		{
			selectvariationtext.gameObject.SetActive(true);
		}
		selectvariationtext.SetText("Variartion Selecting...");
	}
	
	public void StopVariationAnimating()
	{
		if(selectvariationtext.gameObject.activeSelf)
		{
			selectvariationtext.gameObject.SetActive(false);
		}
	}
}
