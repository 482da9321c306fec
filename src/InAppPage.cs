/*
 * Store page with two tabs, chips and hammer, each filled with InAppBtn tiles built from InAppData
 * records. AddChipObject and AddHammerObject add a tile for each inappid not seen before, and keep
 * every added offer in inapps for later lookup. When a tile is clicked its id reaches
 * InAppIdActionOperation through inappidaction, which copies the offer's values into public fields
 * and starts the purchase. Purchase outcomes arrive through successinapp: a fraud verdict is
 * reported to the server, and a failure shows a popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class InAppPage : TargetBaseViewer<InAppPage>
{
    public Button chipsbutton;
    public Button hammerbutton;
    public Button closebutton;

    public GameObject chipobject;
    public GameObject hammerobject;

    [SerializeField]
    private GameObject chipparent;
    [SerializeField]
    private GameObject hammerparent;

    [SerializeField]
    private GameObject chipparentprefab;
    [SerializeField]
    private GameObject hammerparentprefab;

    [SerializeField]
    private GameObject hammerparentvert;

    /// <summary>
    /// Copied from the last offer that InAppIdActionOperation found.
    /// </summary>
    public string price;
    public string inappid;
    public string chips;
    public int hammer;
    public int shoes;

    /// <summary>
    /// Starts as an empty delegate so the field is never null, even before Start subscribes the
    /// handler.
    /// </summary>
    public Action<string> inappidaction = delegate { };

    /// <summary>
    /// Every offer added to either tab; used both to reject duplicate ids and to find the offer for
    /// a purchase.
    /// </summary>
    public List<InAppData> inapps = new List<InAppData>();   

    /// <summary>
    /// Holds only the offers added through AddChipObject.
    /// </summary>
    public List<InAppData> inappchips = new List<InAppData>();

    /// <summary>
    /// Takes a verdict string and a success flag, handled by SuccessInAppOperation.
    /// </summary>
    public Action<string, bool> successinapp = delegate { };

	// Use this for initialization
	void Start ()
	{
	    chipsbutton.onClick.AddListener(ChipsOperation);
        hammerbutton.onClick.AddListener(HammerOperation);

        // Subscribed in Start, so ids sent before this page's Start has run reach no handler here.
        inappidaction += InAppIdActionOperation;

        successinapp += SuccessInAppOperation;

        closebutton.onClick.AddListener(CloseOperation);
	}

    private void CloseOperation()
    {
        SoundPage soundpage = Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
        EventSender.SendEvent<string>(soundpage.playsoundbystate, "button");

        Hide();
    }

    private void SuccessInAppOperation(string genuinefake, bool issuccess)
    {
        // Any verdict other than "Fraud" that comes with success true leads to no action here.
        if (genuinefake.Equals("Fraud"))
        {
           TeenPattiServer.instance.SendFraudCase();
        }
        else
        {
            if (!issuccess)
            {
                PopupPanelPage popup = Displayer.Instance.GetTargetViewer(typeof (PopupPanelPage)) as PopupPanelPage;
                popup.PassMessageWithTitle("InApp Failed", "your inapp failed or canceled .");
            }
        }
    }

    private void ChipsOperation()
    {
        // The active tab's button is made non-interactable to mark it as the selected one.
        chipsbutton.interactable = false;
        hammerbutton.interactable = true;
        chipobject.SetActive(true);
        hammerobject.SetActive(false);
        hammerparentvert.SetActive(false);
    }

    private void HammerOperation()
    {
        chipsbutton.interactable = true;
        hammerbutton.interactable = false;
        chipobject.SetActive(false);
        hammerobject.SetActive(true);
        hammerparentvert.SetActive(false);
    }

    public void AddChipObject(InAppData inapdata)
    {
        // Checks inapps, not inappchips, so an id already added to the hammer tab is not added
        // again as a chip tile.
        if (!inapps.Any(x => x.inappid.Equals(inapdata.inappid)))
        {
            inapps.Add(inapdata);
            inappchips.Add(inapdata);

            var parent = Instantiate(chipparentprefab);
            // localScale is reset after SetParent because reparenting keeps world scale, which
            // changes the local scale under a scaled UI parent.
            parent.transform.SetParent(chipparent.transform);
            parent.transform.localScale = Vector3.one;
            var inapbtn = parent.GetComponent<InAppBtn>();
            inapbtn.inapdata = inapdata;

            parent.SetActive(true);

            // inapdata is assigned before this call because SetHammerShoeChips returns at once
            // when it is null.
            inapbtn.SetHammerShoeChips();
        }
    }

    public void AddHammerObject(InAppData inapdata)
    {
        if (!inapps.Any(x => x.inappid.Equals(inapdata.inappid)))
        {
            inapps.Add(inapdata);

            var parent = Instantiate(hammerparentprefab);
            parent.transform.SetParent(hammerparent.transform);
            parent.transform.localScale = Vector3.one;
            var inapbtn = parent.GetComponent<InAppBtn>();
            inapbtn.inapdata = inapdata;

            parent.SetActive(true);

            inapbtn.SetHammerShoeChips();

            hammerparentvert.SetActive(false);
        }
    }

    protected override void Show(InAppPage page)
    {
        // Every Show resets the page to the chips tab.
        base.Show(this);

        chipsbutton.interactable = false;
        hammerbutton.interactable = true;
        chipobject.SetActive(true);
        hammerobject.SetActive(false);
        hammerparentvert.SetActive(false);
    }

    public void InAppIdActionOperation(string id)
    {
        // Unknown ids are ignored: Find returns null and nothing is purchased.
        var iapp = inapps.Find(x => x.inappid.Equals(id));

        if (iapp != null)
        {
            price = iapp.price.ToString();
            inappid = iapp.inappid;
            chips = iapp.roundchipsamount.ToString();
            // Goes through ToString so int.Parse accepts the value whatever its type; for example
            // 5 becomes "5" and then 5, while non-integer text throws FormatException.
            hammer = int.Parse(iapp.roundhammeramount.ToString());
            shoes = int.Parse(iapp.roundshoesamount.ToString());

            TeenPattiPlayerInApp.Purchase(inappid,iapp.inapptype,iapp);
        }
    }
}
