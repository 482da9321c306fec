/*
 * Lays out a row of stake buttons according to the player's chip balance and joins a game room
 * when an unlocked stake is tapped and the live balance covers it. ChipsOperation or the Check
 * menu item parse a balance, and LayOutStakes compares it with the ascending requiredChips
 * thresholds to decide which four chipsList buttons fill the four saved slots and which show an
 * active "lock" child. Each stake handler records its button in currentchipsobject before reading
 * IsLockGetMessage, which inspects that button's lock and raises the popup with the needed amount.
 * Start must run before any layout, since it fills the slots and thresholds.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoLimitPage : TargetBaseViewer<NoLimitPage> {
	[SerializeField]private Button twofifty;
	[SerializeField]private Button fivethousand;
	[SerializeField]private Button tenthousandbootamount;
	[SerializeField]private Button fiftythousand;
	[SerializeField]private Button fivelakh;
	[SerializeField]private Button tenlakhbootamount;
	[SerializeField]private Button twentyfivelakhbootamount;
	[SerializeField]private Button onecrorebootamount;
	/// <summary>
	/// Balance as text; its default feeds the Check menu item, and ChipsOperation replaces it.
	/// </summary>
	public string mychips = "700000";
	public decimal chips;
	/// <summary>
	/// Ascending stake thresholds filled in Start; LayOutStakes walks them in order and index i
	/// pairs with chipsList[i].
	/// </summary>
	private decimal[] requiredChips = new decimal[6];
	public Vector3[] pos;
	/// <summary>
	/// Stake buttons in threshold order; each needs a child named "lock", and LayOutStakes and
	/// getRequiredChips index this array alongside requiredChips.
	/// </summary>
	public Button[] chipsList;
	/// <summary>
	/// Index of the highest threshold reached in the last LayOutStakes run.
	/// </summary>
	public int num;
	/// <summary>
	/// Button tapped last; each handler sets it before reading IsLockGetMessage, which looks up its
	/// lock child.
	/// </summary>
	public GameObject currentchipsobject;
	public GameObject lockobject;
	private void Start()
	{
		twofifty.onClick.AddListener(TwoFiftyOperation);
		fivethousand.onClick.AddListener(FiveThousandOperation);
		fiftythousand.onClick.AddListener(FiftyThousandOperation);
		fivelakh.onClick.AddListener(FiveLakhOperation);
		tenthousandbootamount.onClick.AddListener(TenThousandBootOperation);
		tenlakhbootamount.onClick.AddListener(TenLakhBootOperation);
		twentyfivelakhbootamount.onClick.AddListener(TwentyFiveLakhBootOperation);
		onecrorebootamount.onClick.AddListener(OneCroreBootOperation);
		// Captured in Start before LayOutStakes() moves any button, so the slots hold the layout positions
		// from the scene.
		this.pos = new Vector3[]
		{
			fivelakh.transform.localPosition, 
			tenlakhbootamount.transform.localPosition, 
			twentyfivelakhbootamount.transform.localPosition, 
			onecrorebootamount.transform.localPosition
		};
		this.requiredChips[0] = decimal.Parse("250");
		this.requiredChips[1] = decimal.Parse("5000");
		this.requiredChips[2] = decimal.Parse("50000");
		this.requiredChips[3] = decimal.Parse("500000");
		this.requiredChips[4] = decimal.Parse("2500000");
		this.requiredChips[5] = decimal.Parse("10000000");
	}
	/// <summary>
	/// Compares hash codes to find where currentchipsobject sits in chipsList and returns the
	/// threshold at the same index as text; with no match it returns an empty string, so the popup
	/// shows no amount.
	/// </summary>
	public string getRequiredChips(GameObject obj)
	{
		for (int i = 0; i < this.chipsList.Length; i++)
		{
			if (this.chipsList[i].gameObject.GetHashCode().Equals(this.currentchipsobject.gameObject.GetHashCode()))
			{
				return this.requiredChips[i].ToString();
			}
		}
		return string.Empty;
	}
	protected override void Show(NoLimitPage page)
	{
		base.Show(this);
	}
	/// <summary>
	/// decimal.Parse throws on text that is not a number. Example: "60000" gives num 2, so the
	/// first four buttons show and the fourth is locked.
	/// </summary>
	public void ChipsOperation(string amount)
	{
		this.mychips = amount;
		this.chips = decimal.Parse(amount);
		this.LayOutStakes();
	}
	/// <summary>
	/// Plays the button sound and records this stake; only when its lock is off does it check the
	/// live balance and join the room. The other stake handlers follow the same steps with their
	/// own threshold and room type.
	/// </summary>
	private void TwoFiftyOperation()
	{
		SoundPage soundpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
		EventSender.SendEvent<string>(soundpage.playsoundbystate, "button");
		this.currentchipsobject = this.twofifty.gameObject;
		if (!this.IsLockGetMessage)
		{
			// Checks the live pouch value again, since the lock state is only as current as the
			// last LayOutStakes() run.
			if (Singleton<PlayerProfile>.Instance.playerdb.chippouch.GetPouch.Value >= 250m)
			{
				TeenPattiServer.instance.ConnectGamePlayRoom(GAMETYPE.NO_LIMIT_TWOFIFTY, null);
			}
			else
			{
				Singleton<Displayer>.Instance.Display(typeof(PopupPanelPage));
				PopupPanelPage popupPanelPage = (Singleton<Displayer>.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage);
				popupPanelPage.PassMessage("No Sufficient Chips....");
			}
		}
	}
	private void FiveThousandOperation()
	{
		SoundPage soundpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
		EventSender.SendEvent<string>(soundpage.playsoundbystate, "button");
		this.currentchipsobject = this.fivethousand.gameObject;
		if (!this.IsLockGetMessage)
		{
			if (Singleton<PlayerProfile>.Instance.playerdb.chippouch.GetPouch.Value >= 5000m)
			{
				TeenPattiServer.instance.ConnectGamePlayRoom(GAMETYPE.NO_LIMIT_FIVETHOUSAND, null);
			}
			else
			{
				Singleton<Displayer>.Instance.Display(typeof(PopupPanelPage));
				PopupPanelPage popupPanelPage = (Singleton<Displayer>.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage);
				popupPanelPage.PassMessage("No Sufficient Chips....");
			}
		}
	}
	private void FiftyThousandOperation()
	{
		SoundPage soundpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
		EventSender.SendEvent<string>(soundpage.playsoundbystate, "button");
		this.currentchipsobject = this.fiftythousand.gameObject;
		if (!this.IsLockGetMessage)
		{
			if (Singleton<PlayerProfile>.Instance.playerdb.chippouch.GetPouch.Value >= 50000m)
			{
				TeenPattiServer.instance.ConnectGamePlayRoom(GAMETYPE.NO_LIMIT_FIFTYTHOUSAND, null);
			}
			else
			{
				Singleton<Displayer>.Instance.Display(typeof(PopupPanelPage));
				PopupPanelPage popupPanelPage = (Singleton<Displayer>.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage);
				popupPanelPage.PassMessage("No Sufficient Chips....");
			}
		}
	}
	private void FiveLakhOperation()
	{
		SoundPage soundpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
		EventSender.SendEvent<string>(soundpage.playsoundbystate, "button");
		this.currentchipsobject = this.fivelakh.gameObject;
		if (!this.IsLockGetMessage)
		{
			if (Singleton<PlayerProfile>.Instance.playerdb.chippouch.GetPouch.Value >= 500000m)
			{
				TeenPattiServer.instance.ConnectGamePlayRoom(GAMETYPE.NO_LIMIT_FIVELAKH, null);
			}
			else
			{
				Singleton<Displayer>.Instance.Display(typeof(PopupPanelPage));
				PopupPanelPage popupPanelPage = (Singleton<Displayer>.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage);
				popupPanelPage.PassMessage("No Sufficient Chips....");
			}
		}
	}
	private void TenThousandBootOperation()
	{
		SoundPage soundpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
		EventSender.SendEvent<string>(soundpage.playsoundbystate, "button");
		this.currentchipsobject = this.tenthousandbootamount.gameObject;
		if (!this.IsLockGetMessage)
		{
			if (Singleton<PlayerProfile>.Instance.playerdb.chippouch.GetPouch.Value >= 10000m)
			{
				TeenPattiServer.instance.ConnectGamePlayRoom(GAMETYPE.NO_LIMIT_TENTHOUSANDBOOT, null);
			}
			else
			{
				Singleton<Displayer>.Instance.Display(typeof(PopupPanelPage));
				PopupPanelPage popupPanelPage = (Singleton<Displayer>.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage);
				popupPanelPage.PassMessage("No Sufficient Chips....");
			}
		}
	}
	private void TenLakhBootOperation()
	{
		SoundPage soundpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
		EventSender.SendEvent<string>(soundpage.playsoundbystate, "button");
		this.currentchipsobject = this.tenlakhbootamount.gameObject;
		if (!this.IsLockGetMessage)
		{
			if (Singleton<PlayerProfile>.Instance.playerdb.chippouch.GetPouch.Value >= 1000000m)
			{
				TeenPattiServer.instance.ConnectGamePlayRoom(GAMETYPE.NO_LIMIT_TENLAKH, null);
			}
			else
			{
				Singleton<Displayer>.Instance.Display(typeof(PopupPanelPage));
				PopupPanelPage popupPanelPage = (Singleton<Displayer>.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage);
				popupPanelPage.PassMessage("No Sufficient Chips....");
			}
		}
	}
	private void TwentyFiveLakhBootOperation()
	{
		SoundPage soundpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
		EventSender.SendEvent<string>(soundpage.playsoundbystate, "button");
		this.currentchipsobject = this.twentyfivelakhbootamount.gameObject;
		if (!this.IsLockGetMessage)
		{
			if (Singleton<PlayerProfile>.Instance.playerdb.chippouch.GetPouch.Value >= 2500000m)
			{
				TeenPattiServer.instance.ConnectGamePlayRoom(GAMETYPE.NO_LIMIT_TWENTYFIVELAKH, null);
			}
			else
			{
				Singleton<Displayer>.Instance.Display(typeof(PopupPanelPage));
				PopupPanelPage popupPanelPage = (Singleton<Displayer>.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage);
				popupPanelPage.PassMessage("No Sufficient Chips....");
			}
		}
	}
	private void OneCroreBootOperation()
	{
		SoundPage soundpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
		EventSender.SendEvent<string>(soundpage.playsoundbystate, "button");
		this.currentchipsobject = this.onecrorebootamount.gameObject;
		if (!this.IsLockGetMessage)
		{
			if (Singleton<PlayerProfile>.Instance.playerdb.chippouch.GetPouch.Value > 10000000m)
			{
				TeenPattiServer.instance.ConnectGamePlayRoom(GAMETYPE.NO_LIMIT_ONECRORE, null);
			}
			else
			{
				Singleton<Displayer>.Instance.Display(typeof(PopupPanelPage));
				PopupPanelPage popupPanelPage = (Singleton<Displayer>.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage);
				popupPanelPage.PassMessage(" choose another pls.");
			}
		}
	}
	/// <summary>
	/// Editor context-menu entry that reruns the layout from the mychips text, so the locks can be
	/// checked without a live balance.
	/// </summary>
	[ContextMenu("Check Lock")]
	private void Check()
	{
		this.chips = decimal.Parse(this.mychips);
		this.LayOutStakes();
	}
	private void LayOutStakes()
	{
		// Hides every button, makes it interactable and clears its lock, so nothing from an
		// earlier layout survives.
		for (int i = 0; i < this.chipsList.Length; i++)
		{
			this.chipsList[i].interactable = true;
			this.chipsList[i].gameObject.SetActive(false);
			this.chipsList[i].transform.FindChild("lock").gameObject.SetActive(false);
		}
		this.num = 0;
		// Stops at the first threshold the balance misses, so num is the last consecutive
		// threshold met. Example: 60000 meets 250, 5000 and 50000, then misses 500000, giving num
		// 2.
		for (int i = 0; i < this.requiredChips.Length; i++)
		{
			// num starts at 0 on each run, so a balance below 250 lays out as a first one does.
			if (this.chips >= this.requiredChips[i])
			{
				this.num = i;
			}
			else
			{
				break;
			}
		}
		// Below the fourth threshold the first four buttons fill the slots and any with index
		// above num is locked; with num 2, chipsList[3] shows locked.
		if (this.num < 3)
		{
			for (int i = 0; i < 4; i++)
			{
				this.chipsList[i].gameObject.SetActive(true);
				this.chipsList[i].transform.localPosition = this.pos[i];
				if (i > this.num)
				{
					this.chipsList[i].transform.FindChild("lock").gameObject.SetActive(true);
				}
			}
		}
		else
		{
			// From num 3 upward the window slides so the reached stake sits in the last slot and
			// all four are open. Example: 3000000 gives num 4, so chipsList[1] to chipsList[4]
			// fill slots 0 to 3; the default "700000" gives num 3 and shows chipsList[0] to
			// chipsList[3] unlocked.
			int first = this.num - 3;
			int slot = 0;
			for (int i = first; i <= this.num; i++)
			{
				this.chipsList[i].gameObject.SetActive(true);
				this.chipsList[i].transform.localPosition = this.pos[slot];
				slot++;
				this.chipsList[i].transform.FindChild("lock").gameObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Reading this property has side effects: it caches the current button's lock child in
	/// lockobject and, when that lock is active, opens the popup with the stake's threshold and
	/// returns true so the caller stops.
	/// </summary>
	public bool IsLockGetMessage
	{
		get
		{
			this.lockobject = this.currentchipsobject.transform.FindChild("lock").gameObject;
			if (this.lockobject.gameObject.activeSelf)
			{
				Singleton<Displayer>.Instance.Display(typeof(PopupPanelPage));
				PopupPanelPage popupPanelPage = (Singleton<Displayer>.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage);
				popupPanelPage.PassMessageWithTitle("Not Enough Chips", "You need atleast " + this.getRequiredChips(this.currentchipsobject) + "  chips. ");
				return true;
			}
			return false;
		}
	}
}
