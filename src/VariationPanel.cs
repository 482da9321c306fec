/*
 * Runs the stake-selection panel: eight buttons each join a game room of a fixed type when the
 * player's chip pouch fits that stake's bounds, and show a popup otherwise. A click plays the
 * button sound, stores the button in currentchipsobject, then reads IsLockGetMessage, which ends
 * the click with a message if the button's lock child is active. LayOutStakes decides which
 * chipsList buttons are shown, where, and which are locked, by comparing the chips field against
 * requiredChips. Start fills pos and requiredChips, so ChipsOperation and Check rely on it having
 * run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class VariationPanel : TargetBaseViewer<VariationPanel>
{
    #region Unity Inspector Variables

    /// <summary>
    /// Eight stake buttons, each given its own join handler in Start; the last four also supply the
    /// layout slots stored in pos.
    /// </summary>
    [SerializeField] Button twofiftybootamount;
    [SerializeField] Button fivethousandbootamount;
    [SerializeField] Button tenthousandbootamount;
    [SerializeField] Button fiftythousandbootamount;
    [SerializeField] Button fivelakhbootamount;
    [SerializeField] Button tenlakhbootamount;
    [SerializeField] Button twentyfivelakhbootamount;
    [SerializeField] Button onecrorebootamount;

    #endregion Unity Inspector Variables

    #region Public Variables

    /// <summary>
    /// Balance used only by the lock layout in LayOutStakes(); set from ChipsOperation or the Check context
    /// menu, not from the chip pouch.
    /// </summary>
    public decimal chips;
    /// <summary>
    /// Four display slots taken from the last four buttons' editor positions; LayOutStakes() moves
    /// whichever buttons are shown into these slots, in order.
    /// </summary>
    public Vector3[] pos;
    /// <summary>
    /// Buttons that LayOutStakes shows and hides; index i pairs with requiredChips[i] in both the
    /// lock layout and getRequiredChips, and each button needs a child named lock.
    /// </summary>
    public Button[] chipsList;
    /// <summary>
    /// Index of the highest requiredChips entry the balance reaches, set by LayOutStakes(); 0 when the
    /// balance is below every entry.
    /// </summary>
    public int num;
    /// <summary>
    /// Set by the click handlers before the lock check; IsLockGetMessage and getRequiredChips both
    /// read it, so it must be set before either runs.
    /// </summary>
    public GameObject currentchipsobject;
    /// <summary>
    /// Overwritten on every IsLockGetMessage read with the current button's lock child.
    /// </summary>
    public GameObject lockobject;

    /// <summary>
    /// String balance parsed by Check; ChipsOperation overwrites it with each amount it receives.
    /// </summary>
    public string mychips = "700000";

    #endregion Public Variables

    #region Private Variables

    /// <summary>
    /// Ascending entry thresholds, one per chipsList index. LayOutStakes() stops at the first threshold not
    /// met, so the order must stay ascending.
    /// </summary>
    decimal[] requiredChips = new decimal[6];

    #endregion Private Variables

    #region Unity Callback

    // Use this for initialization
    void Start()
    {
        // Listeners are added once here; the handlers read the pouch when clicked, not at setup.
        twofiftybootamount.onClick.AddListener(TwoFiftyOperation);
        fivethousandbootamount.onClick.AddListener(FiveThousandOperation);
        fiftythousandbootamount.onClick.AddListener(FiftyThousandOperation);
        tenthousandbootamount.onClick.AddListener(TenThousandBootOperation);
        fivelakhbootamount.onClick.AddListener(FiveLakhBootOperation);
        twentyfivelakhbootamount.onClick.AddListener(TwentyFiveLakhBootOperation);
        onecrorebootamount.onClick.AddListener(OneCroreBootOperation);
        tenlakhbootamount.onClick.AddListener(TenLakhBootOperation);
        // Position Assign.
        pos = new Vector3[4];
        pos[0] = fivelakhbootamount.transform.localPosition;
        pos[1] = tenlakhbootamount.transform.localPosition;
        pos[2] = twentyfivelakhbootamount.transform.localPosition;
        pos[3] = onecrorebootamount.transform.localPosition;

        // Required Chips initalize
        requiredChips[0] = decimal.Parse("250");
        requiredChips[1] = decimal.Parse("5000");
        requiredChips[2] = decimal.Parse("50000");
        requiredChips[3] = decimal.Parse("500000");
        requiredChips[4] = decimal.Parse("2500000");
        requiredChips[5] = decimal.Parse("10000000");
    }

    #endregion Unity Callback

    #region Private Methods

    /// <summary>
    /// Join path shared by the 250, 5,000 and 50,000 handlers: the lock check runs first and its
    /// popup ends the click, then the pouch must reach the stake and stay under 50,000,000,000.
    /// Example: a pouch of 300 joins, 200 gets the insufficient-chips popup, and 60,000,000,000
    /// passes the stake test but fails the cap and is redirected.
    /// </summary>
    void TwoFiftyOperation()
    {
        SoundPage soundpage = Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
        EventSender.SendEvent<string>(soundpage.playsoundbystate, "button");
        currentchipsobject = twofiftybootamount.gameObject;
        // The sound has already played and the button is already stored even when the lock check
        // stops the click here.
        if (!IsLockGetMessage)
        {
            if (PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value >= 250)
            {
                // This 100,000,000,000 test sits outside the stricter 50,000,000,000 one and both
                // else branches show the same redirect, so any balance of 50,000,000,000 or more
                // ends at that message.
                if (PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value < 100000000000)
                {
                    if (PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value < 50000000000)
                    {
                        TeenPattiServer.instance.ConnectGamePlayRoom(GAMETYPE.VARIATION_FIXED_TWOFIFTY, null);
                    }
                    else
                    {
                        Displayer.Instance.Display(typeof(PopupPanelPage));
                        PopupPanelPage popup = Displayer.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
                        popup.PassMessage("Go to 25L,1cr or VVIP Table.");
                    }
                }
                else
                {
                    Displayer.Instance.Display(typeof(PopupPanelPage));
                    PopupPanelPage popup = Displayer.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
                    popup.PassMessage("Go to 25L,1cr or VVIP Table.");
                }
            }
            else
            {
                Displayer.Instance.Display(typeof(PopupPanelPage));
                PopupPanelPage popup = Displayer.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
                popup.PassMessage("No Sufficient Chips....");
            }
        }
    }

    /// <summary>
    /// Same checks as TwoFiftyOperation with a 5,000 minimum; it joins the fixed five-thousand room
    /// type.
    /// </summary>
    void FiveThousandOperation()
    {
        SoundPage soundpage = Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
        EventSender.SendEvent<string>(soundpage.playsoundbystate, "button");
        currentchipsobject = fivethousandbootamount.gameObject;
        if (!IsLockGetMessage)
        {
            if (PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value >= 5000)
            {
                if (PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value < 100000000000)
                {
                    if (PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value < 50000000000)
                    {
                        TeenPattiServer.instance.ConnectGamePlayRoom(GAMETYPE.VARIATION_FIXED_FIVETHOUSAND, null);
                    }
                    else
                    {
                        Displayer.Instance.Display(typeof(PopupPanelPage));
                        PopupPanelPage popup = Displayer.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
                        popup.PassMessage("Go to 25L,1cr or VVIP Table.");
                    }
                }
                else
                {
                    Displayer.Instance.Display(typeof(PopupPanelPage));
                    PopupPanelPage popup = Displayer.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
                    popup.PassMessage("Go to 25L,1cr or VVIP Table.");
                }
            }
            else
            {
                Displayer.Instance.Display(typeof(PopupPanelPage));
                PopupPanelPage popup = Displayer.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
                popup.PassMessage("No Sufficient Chips....");
            }
        }
    }

    /// <summary>
    /// Same checks with a 50,000 minimum, but it joins a no-limit room type rather than a fixed
    /// one.
    /// </summary>
    void FiftyThousandOperation()
    {
        SoundPage soundpage = Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
        EventSender.SendEvent<string>(soundpage.playsoundbystate, "button");
        currentchipsobject = fiftythousandbootamount.gameObject;
        if (!IsLockGetMessage)
        {
            if (PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value >= 50000)
            {
                if (PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value < 100000000000)
                {
                    if (PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value < 50000000000)
                    {
                        TeenPattiServer.instance.ConnectGamePlayRoom(GAMETYPE.VARIATION_NO_LIMIT_FIFTYTHOUSAND, null);
                    }
                    else
                    {
                        Displayer.Instance.Display(typeof(PopupPanelPage));
                        PopupPanelPage popup = Displayer.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
                        popup.PassMessage("Go to 25L,1cr or VVIP Table.");
                    }
                }
                else
                {
                    Displayer.Instance.Display(typeof(PopupPanelPage));
                    PopupPanelPage popup = Displayer.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
                    popup.PassMessage("Go to 25L,1cr or VVIP Table.");
                }
            }
            else
            {
                Displayer.Instance.Display(typeof(PopupPanelPage));
                PopupPanelPage popup = Displayer.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
                popup.PassMessage("No Sufficient Chips....");
            }
        }
    }

    /// <summary>
    /// Matches FiveLakhBootOperation line for line: a 500,000 minimum, a 20,000,000,000 cap and the
    /// no-limit five-lakh room. Start wires the 5L button to FiveLakhBootOperation, not to this
    /// method.
    /// </summary>
    void FiveLakhOperation()
    {
        SoundPage soundpage = Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
        EventSender.SendEvent<string>(soundpage.playsoundbystate, "button");
        currentchipsobject = fivelakhbootamount.gameObject;
        if (!IsLockGetMessage)
        {
            if (PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value >= 500000)
            {
                if (PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value < 100000000000)
                {
                    // From this stake up the cap drops to 20,000,000,000, the same figure the 25L
                    // and 1cr handlers test against.
                    if (PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value < 20000000000)
                    {
                        TeenPattiServer.instance.ConnectGamePlayRoom(GAMETYPE.VARIATION_NOLIMIT_FIVELAKH, null);
                    }
                    else
                    {
                        Displayer.Instance.Display(typeof(PopupPanelPage));
                        PopupPanelPage popup = Displayer.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
                        popup.PassMessage("Go to 25L,1cr or VVIP Table.");
                    }
                }
                else
                {
                    Displayer.Instance.Display(typeof(PopupPanelPage));
                    PopupPanelPage popup = Displayer.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
                    popup.PassMessage("Go to 25L,1cr or VVIP Table.");
                }
            }
            else
            {
                Displayer.Instance.Display(typeof(PopupPanelPage));
                PopupPanelPage popup = Displayer.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
                popup.PassMessage("No Sufficient Chips....");
            }
        }
    }

    /// <summary>
    /// Passes this rather than the given page, so the base shows this panel whatever argument
    /// arrives.
    /// </summary>
    protected override void Show(VariationPanel page)
    {
        base.Show(this);
    }

    /// <summary>
    /// Keeps the string for Check, parses it (decimal.Parse throws on text that is not a number),
    /// then lays out the buttons again. It never touches the pouch, so the lock layout can differ
    /// from the balance that the click handlers test.
    /// </summary>
    public void ChipsOperation(string amount)
    {
        mychips = amount;
        chips = decimal.Parse(amount);
        LayOutStakes();
    }

    /// <summary>
    /// Logs the pouch value, then needs at least 1,000 and less than 20,000,000,000 to join the
    /// fixed thousand room.
    /// </summary>
    void ThousandBootOperation()
    {
        SoundPage soundpage = Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
        EventSender.SendEvent<string>(soundpage.playsoundbystate, "button");

        if (!IsLockGetMessage)
        {
            Debug.Log("PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value  " + PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value);
            if (PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value >= 1000)
            {
                if (PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value < 100000000000)
                {
                    if (PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value < 20000000000)
                    {
                        TeenPattiServer.instance.ConnectGamePlayRoom(GAMETYPE.VARIATION_FIXED_THOUSAND, null);
                    }
                    else
                    {
                        Displayer.Instance.Display(typeof(PopupPanelPage));
                        PopupPanelPage popup = Displayer.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
                        popup.PassMessage("Go to 25L,1cr or VVIP Table.");
                    }
                }
                else
                {
                    Displayer.Instance.Display(typeof(PopupPanelPage));
                    PopupPanelPage popup = Displayer.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
                    popup.PassMessage("Go to 25L,1cr or VVIP Table.");
                }
            }
            else
            {
                Displayer.Instance.Display(typeof(PopupPanelPage));
                PopupPanelPage popup = Displayer.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
                popup.PassMessage("No Sufficient Chips....");
            }
        }
    }

    /// <summary>
    /// Same as the 5,000 handler, but with a 10,000 minimum and the lower 20,000,000,000 cap.
    /// </summary>
    void TenThousandBootOperation()
    {
        SoundPage soundpage = Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
        EventSender.SendEvent<string>(soundpage.playsoundbystate, "button");
        currentchipsobject = tenthousandbootamount.gameObject;
        if (!IsLockGetMessage)
        {
            if (PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value >= 10000)
            {
                if (PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value < 100000000000)
                {
                    if (PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value < 20000000000)
                    {
                        TeenPattiServer.instance.ConnectGamePlayRoom(GAMETYPE.VARIATION_FIXED_TENTHOUSAND, null);
                    }
                    else
                    {
                        Displayer.Instance.Display(typeof(PopupPanelPage));
                        PopupPanelPage popup = Displayer.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
                        popup.PassMessage("Go to 25L,1cr or VVIP Table.");
                    }
                }
                else
                {
                    Displayer.Instance.Display(typeof(PopupPanelPage));
                    PopupPanelPage popup = Displayer.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
                    popup.PassMessage("Go to 25L,1cr or VVIP Table.");
                }
            }
            else
            {
                Displayer.Instance.Display(typeof(PopupPanelPage));
                PopupPanelPage popup = Displayer.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
                popup.PassMessage("No Sufficient Chips....");
            }
        }
    }

    /// <summary>
    /// Handler wired to the 5L button: it needs at least 500,000 and less than 20,000,000,000 to
    /// join. For example, 1,000,000 joins, while 400,000 gets the insufficient-chips popup.
    /// </summary>
    void FiveLakhBootOperation()
    {
        SoundPage soundpage = Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
        EventSender.SendEvent<string>(soundpage.playsoundbystate, "button");
        currentchipsobject = fivelakhbootamount.gameObject;
        if (!IsLockGetMessage)
        {
            if (PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value >= 500000)
            {
                if (PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value < 100000000000)
                {
                    if (PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value < 20000000000)
                    {
                        TeenPattiServer.instance.ConnectGamePlayRoom(GAMETYPE.VARIATION_NOLIMIT_FIVELAKH, null);
                    }
                    else
                    {
                        Displayer.Instance.Display(typeof(PopupPanelPage));
                        PopupPanelPage popup = Displayer.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
                        popup.PassMessage("Go to 25L,1cr or VVIP Table.");
                    }
                }
                else
                {
                    Displayer.Instance.Display(typeof(PopupPanelPage));
                    PopupPanelPage popup = Displayer.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
                    popup.PassMessage("Go to 25L,1cr or VVIP Table.");
                }
            }
            else
            {
                Displayer.Instance.Display(typeof(PopupPanelPage));
                PopupPanelPage popup = Displayer.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
                popup.PassMessage("No Sufficient Chips....");
            }
        }
    }

    /// <summary>
    /// Unlike the lower stakes, this room needs a balance strictly above 20,000,000,000 as well as
    /// the 2,500,000 minimum. A player with 3,000,000 passes the first test but gets the limit
    /// message, and exactly 20,000,000,000 fails the strict test as well.
    /// </summary>
    void TwentyFiveLakhBootOperation()
    {
        SoundPage soundpage = Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
        EventSender.SendEvent<string>(soundpage.playsoundbystate, "button");
        currentchipsobject = twentyfivelakhbootamount.gameObject;
        if (!IsLockGetMessage)
        {
            if (PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value >= 2500000)
            {
                if (PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value > 20000000000)
                {
                    TeenPattiServer.instance.ConnectGamePlayRoom(GAMETYPE.VARIATION_NOLIMIT_TWENTYFIVELAKH, null);
                }
                else
                {
                    Displayer.Instance.Display(typeof(PopupPanelPage));
                    PopupPanelPage popup = Displayer.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
                    popup.PassMessage("Limit > 2K cr chips. choose another pls.");
                }
            }
            else
            {
                Displayer.Instance.Display(typeof(PopupPanelPage));
                PopupPanelPage popup = Displayer.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
                popup.PassMessage("No Sufficient Chips....");
            }
        }
    }

    /// <summary>
    /// The minimum sits far below the cap; for example, 5,000,000 joins the no-limit ten-lakh room.
    /// </summary>
    void TenLakhBootOperation()
    {
        SoundPage soundpage = Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
        EventSender.SendEvent<string>(soundpage.playsoundbystate, "button");
        currentchipsobject = tenlakhbootamount.gameObject;
        if (!IsLockGetMessage)
        {
            if (PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value >= 1000000)
            {
                // As at the smaller tables, a balance of 20,000,000,000 or more is sent to the
                // 25L, 1cr or VVIP tables.
                if (PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value < 20000000000)
                {
                    TeenPattiServer.instance.ConnectGamePlayRoom(GAMETYPE.VARIATION_NO_LIMIT_TENLAKH, null);
                }
                else
                {
                    Displayer.Instance.Display(typeof(PopupPanelPage));
                    PopupPanelPage popup = Displayer.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
                    popup.PassMessage("Go to 25L,1cr or VVIP Table.");
                }
            }
            else
            {
                Displayer.Instance.Display(typeof(PopupPanelPage));
                PopupPanelPage popup = Displayer.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
                popup.PassMessage("No Sufficient Chips....");
            }
        }
    }

    /// <summary>
    /// Has no stake minimum of its own: the only test is a balance strictly above 20,000,000,000,
    /// and any balance at or below that gets the limit message.
    /// </summary>
    void OneCroreBootOperation()
    {
        SoundPage soundpage = Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
        EventSender.SendEvent<string>(soundpage.playsoundbystate, "button");
        currentchipsobject = onecrorebootamount.gameObject;
        if (!IsLockGetMessage)
        {
            if (PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value > 20000000000)
            {
                TeenPattiServer.instance.ConnectGamePlayRoom(GAMETYPE.VARIATION_NOLIMIT_ONECRORE, null);
            }
            else
            {
                Displayer.Instance.Display(typeof(PopupPanelPage));
                PopupPanelPage popup = Displayer.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
                popup.PassMessage("Limit > 2K cr chips. choose another pls.");
            }
        }
    }

    /// <summary>
    /// Editor trigger from the component's context menu that lays out the buttons again from the
    /// mychips string; the default 700000 gives num 3.
    /// </summary>
    [ContextMenu("Check Lock")]
    void Check()
    {
        chips = decimal.Parse(mychips);
        LayOutStakes();
    }

    /// <summary>
    /// Resets every button to hidden and unlocked, works out num, then shows four buttons in the
    /// four pos slots. Below num 3, the first four buttons show and those past num are locked. From
    /// num 3 up, button 0 keeps slot 0 and buttons num-2 to num fill slots 1 to 3, unlocked. Since
    /// requiredChips has six entries, chipsList needs at least six buttons once num reaches 5.
    /// </summary>
    void LayOutStakes()
    {
        for (int i = 0; i < chipsList.Length; i++)
        {
            chipsList[i].interactable = true;
            chipsList[i].gameObject.SetActive(false);
            chipsList[i].transform.FindChild("lock").gameObject.SetActive(false);
        }
        num = 0;
        // Example: chips 700,000 passes 250, 5,000, 50,000 and 500,000 and fails 2,500,000, so the
        // loop stops with num 3.
        for (int i = 0; i < requiredChips.Length; i++)
        {
            if (chips >= requiredChips[i])
            {
                num = i;
            }
            else
            {
                break;
            }
        }
        // Example: chips 10,000 gives num 1, so buttons 0 and 1 show open and buttons 2 and 3 show
        // locked. With num 0, button 0 is never locked, which leaves a balance under 250 to the
        // click handler's own pouch check.
        if (num < 3)
        {
            for (int i = 0; i < 4; i++)
            {
                chipsList[i].gameObject.SetActive(true);
                chipsList[i].transform.localPosition = pos[i];
                if (i > num)
                {
                    chipsList[i].transform.FindChild("lock").gameObject.SetActive(true);
                }
            }
        }
        else
        {
            chipsList[0].gameObject.SetActive(true);
            chipsList[0].transform.localPosition = pos[0];
            // num 3 gives buttons 1 to 3, num 4 gives 2 to 4 and num 5 gives 3 to 5, each after
            // button 0; no button in this branch is locked.
            int first = num - 2;
            int slot = 1;
            for (int i = first; i <= num; i++)
            {
                chipsList[i].gameObject.SetActive(true);
                chipsList[i].transform.localPosition = pos[slot];
                slot++;
                chipsList[i].transform.FindChild("lock").gameObject.SetActive(false);
            }
        }
    }

    #endregion Private Methods

    #region Public Methods

    /// <summary>
    /// Matches currentchipsobject against each chipsList button by hash code and returns
    /// requiredChips at the matching index as text, or an empty string when nothing matches.
    /// </summary>
    public string getRequiredChips(GameObject obj)
    {
        for (int i = 0; i < chipsList.Length; i++)
        {
            if (chipsList[i].gameObject.GetHashCode().Equals(currentchipsobject.gameObject.GetHashCode()))
            {
                return requiredChips[i].ToString();
            }
        }
        return string.Empty;
    }

    #endregion Public Methods

    #region Public Properties

    /// <summary>
    /// Reading this property has side effects: it stores the current button's lock child in
    /// lockobject and, when that child is active, opens the popup naming the required chips. True
    /// means the click must stop. It needs currentchipsobject to be set and to have a child named
    /// lock.
    /// </summary>
    public bool IsLockGetMessage
    {
        get
        {
            lockobject = currentchipsobject.transform.FindChild("lock").gameObject;
            if (lockobject.gameObject.activeSelf)
            {
                Displayer.Instance.Display(typeof(PopupPanelPage));
                PopupPanelPage popup = Displayer.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
                popup.PassMessageWithTitle("Not Enough Chips", "You need atleast " + getRequiredChips(currentchipsobject) + "  chips. ");
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    #endregion Public Properties
}
