/*
 * Renders one purchasable offer tile from an InAppData record and starts its purchase when
 * clicked. The owning InAppPage instantiates the tile, assigns inapdata and calls
 * SetHammerShoeChips. That method hides all seven reward panels, writes the offer and price
 * labels, then shows the panel whose key matches inapdata.inapptype and fills its Amount labels. A
 * click runs InAppOperation, which sends inapdata.inappid through the InAppPage's inappidaction
 * event; InAppPage subscribes InAppIdActionOperation to that event, and it looks the offer up and
 * starts the purchase. chpage is fetched in both OnEnable and Start, so it is set before the tile
 * can be clicked.
 */
using System.Linq;
using PlayerIOClient;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using Facebook.Unity;
using UnityEngine.UI;

public class InAppBtn : MonoBehaviour , IPointerDownHandler , IPointerUpHandler
{
    /// <summary>
    /// Shows the bonus percentage, or nothing when the offer is "0".
    /// </summary>
    [SerializeField]
    private TextMeshProUGUI offertext;

    [SerializeField]
    private TextMeshProUGUI buytext;

    [SerializeField]
    private GameObject onlychips;

    [SerializeField]
    private GameObject onlyhammer;

    [SerializeField]
    private GameObject onlyshoes;

    [SerializeField]
    private GameObject onlychipshammer;

    [SerializeField]
    private GameObject onlychipsshoes;

    [SerializeField]
    private GameObject onlyshoeshammer;

    [SerializeField]
    private GameObject onlychipshammershoes;

    private string chattext = string.Empty;

    /// <summary>
    /// Child object names looked up under each reward panel, where each named child must hold an
    /// Amount label (and Membership for chips); FindChild returns null for a missing name and the
    /// chained calls then throw.
    /// </summary>
    public string chipstring = "chips";
    public string hammerstring = "hammer";
    public string shoesstring = "shoes";

    /// <summary>
    /// Values of inapptype that pick a panel; all but servermembershipkey must match exactly, while
    /// servermembershipkey only has to appear somewhere inside inapptype.
    /// </summary>
    private string serverchipskey = "chips";
    private string serverhammerkey = "hammer";
    private string servershoeskey = "shoes";
    private string serverhammershoekey = "hammershoe";
    private string serverhammershoechipskey = "hammershoechips";
    private string servermembershipkey = "mambership";
    private string serverhammerchipskey = "chipshammer";
    private string serverchipsshoekey = "chipsshoe";


    /// <summary>
    /// The page whose inappidaction receives this tile's id on click.
    /// </summary>
    private InAppPage chpage;

    /// <summary>
    /// Offer shown by this tile; InAppPage assigns it before calling SetHammerShoeChips.
    /// </summary>
    public InAppData inapdata;

    public InAppPage inappage;

	// Use this for initialization
	void Start ()
	{
        // The as cast leaves chpage null if the viewer returned is not an InAppPage.
        chpage = Displayer.Instance.GetTargetViewer(typeof(InAppPage)) as InAppPage;

        // Needs a Button on this same GameObject, since GetComponent returns null otherwise and
        // AddListener would throw.
        gameObject.GetComponent<Button>().onClick.AddListener(InAppOperation);
	}

    void OnEnable()
    {
        // OnEnable runs before Start, so chpage is set on the first activation and refreshed on
        // every later one.
        chpage = Displayer.Instance.GetTargetViewer(typeof(InAppPage)) as InAppPage;    
    }

    /// <summary>
    /// With no data the tile keeps whatever panels and labels it already had.
    /// </summary>
    public void SetHammerShoeChips()
    {
        if (inapdata == null)
        {
            return;
        }

        // Hide every panel first so that only the ones chosen below end up visible.
        onlyhammer.SetActive(false);
        onlyshoes.SetActive(false);
        onlychips.SetActive(false);
        onlychipshammer.SetActive(false);
        onlychipsshoes.SetActive(false);
        onlyshoeshammer.SetActive(false);
        onlychipshammershoes.SetActive(false);

        // Example: an offer of 20 gives "20% Extra".
        offertext.SetText(inapdata.offer.ToString() + "% Extra");

        // A zero offer clears the label instead of showing "0% Extra".
        if (inapdata.offer.Equals("0"))
        {
            offertext.SetText(string.Empty);
        }

        buytext.SetText("Buy For " + inapdata.price.ToString());

        // These are independent ifs, not else-if; an inapptype that matches none of the keys
        // leaves every panel hidden.
        if (inapdata.inapptype.Equals(serverchipskey))
        {
            onlychips.SetActive(true);
            onlychips.transform.FindChild(chipstring).transform.FindChild("Amount").gameObject.GetComponent<TextMeshProUGUI>().SetText(inapdata.winchipsamount);
            // A plain chips offer clears the Membership label, which a membership offer sets on
            // this same panel.
            onlychips.transform.FindChild(chipstring).transform.FindChild("Membership").gameObject.GetComponent<TextMeshProUGUI>().SetText(string.Empty);
        }

        if (inapdata.inapptype.Equals(serverhammerkey))
        {
            onlyhammer.SetActive(true);
            onlyhammer.transform.FindChild(hammerstring).transform.FindChild("Amount").gameObject.GetComponent<TextMeshProUGUI>().SetText(inapdata.winhammeramount);
        }

        if (inapdata.inapptype.Equals(servershoeskey))
        {
            onlyshoes.SetActive(true);
            onlyshoes.transform.FindChild(shoesstring).transform.FindChild("Amount").gameObject.GetComponent<TextMeshProUGUI>().SetText(inapdata.winshoesamount);
        }

        // Combo panels hold one child per reward, found by the same name strings the single-reward
        // panels use.
        if (inapdata.inapptype.Equals(serverhammershoekey))
        {
            onlyshoeshammer.SetActive(true);
            onlyshoeshammer.transform.FindChild(hammerstring).transform.FindChild("Amount").gameObject.GetComponent<TextMeshProUGUI>().SetText(inapdata.winhammeramount);
            onlyshoeshammer.transform.FindChild(shoesstring).transform.FindChild("Amount").gameObject.GetComponent<TextMeshProUGUI>().SetText(inapdata.winshoesamount);
        }

        if (inapdata.inapptype.Equals(serverhammerchipskey))
        {
            onlychipshammer.SetActive(true);
            onlychipshammer.transform.FindChild(chipstring).transform.FindChild("Amount").gameObject.GetComponent<TextMeshProUGUI>().SetText(inapdata.winchipsamount);
            onlychipshammer.transform.FindChild(hammerstring).transform.FindChild("Amount").gameObject.GetComponent<TextMeshProUGUI>().SetText(inapdata.winhammeramount);
        }

        if (inapdata.inapptype.Equals(serverchipsshoekey))
        {
            onlychipsshoes.SetActive(true);
            onlychipsshoes.transform.FindChild(chipstring).transform.FindChild("Amount").gameObject.GetComponent<TextMeshProUGUI>().SetText(inapdata.winchipsamount);
            onlychipsshoes.transform.FindChild(shoesstring).transform.FindChild("Amount").gameObject.GetComponent<TextMeshProUGUI>().SetText(inapdata.winshoesamount);
        }

        if (inapdata.inapptype.Equals(serverhammershoechipskey))
        {
            onlychipshammershoes.SetActive(true);
            onlychipshammershoes.transform.FindChild(chipstring).transform.FindChild("Amount").gameObject.GetComponent<TextMeshProUGUI>().SetText(inapdata.winchipsamount);
            onlychipshammershoes.transform.FindChild(shoesstring).transform.FindChild("Amount").gameObject.GetComponent<TextMeshProUGUI>().SetText(inapdata.winshoesamount);
            onlychipshammershoes.transform.FindChild(hammerstring).transform.FindChild("Amount").gameObject.GetComponent<TextMeshProUGUI>().SetText(inapdata.winhammeramount);
        }

        // Uses Contains rather than Equals, so any inapptype containing this key reuses the chips
        // panel, showing the chips amount and the word Membership.
        if (inapdata.inapptype.Contains(servermembershipkey))
        {
            onlychips.SetActive(true);
            onlychips.transform.FindChild(chipstring).transform.FindChild("Amount").gameObject.GetComponent<TextMeshProUGUI>().SetText(inapdata.winchipsamount);
            onlychips.transform.FindChild(chipstring).transform.FindChild("Membership").gameObject.GetComponent<TextMeshProUGUI>().SetText("Membership");
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
    }

    public void OnPointerUp(PointerEventData eventData)
    {
    }

    private void InAppOperation()
    {
        // InAppPage subscribes InAppIdActionOperation to this event; it finds the offer by id and
        // calls TeenPattiPlayerInApp.Purchase.
        EventSender.SendEvent<string>(chpage.inappidaction, inapdata.inappid);

        SoundPage soundpage = Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
        EventSender.SendEvent<string>(soundpage.playsoundbystate, "button");

        MenuPage menu = Displayer.Instance.GetTargetViewer(typeof(MenuPage)) as MenuPage;

        // Only when the menu's hidedobject is active does a click also call IsAlterConnection.
        if (menu.hidedobject.activeSelf)
        {
            menu.IsAlterConnection();
        }
    }
}
