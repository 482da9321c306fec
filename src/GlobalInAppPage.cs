/*
 * Shows a shop list of purchasable bundles and hands the chosen one to a deal screen.
 * GlobalInAppPage builds one GlobalInAppBtn row per InAppData through AddChipObject or
 * AddHammerObject. A tapped row sends its bundle id through the page's inappidaction delegate to
 * InAppIdActionOperation. That method copies the bundle's price and amounts into public fields and
 * reports the bundle's 1-based list position to TeenPattiServer. ShowInAppFrame then passes the
 * selected bundle to GlobalShopPage, which shows deal progress and starts the purchase through
 * TeenPattiPlayerInApp. ImageNameHandler separately reports a sprite name to ChangeDetailPage when
 * the pointer is released.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;
using System.Linq;
using UnityEngine.EventSystems;

/// <summary>
/// Draws one bundle row and forwards its tap to the page. inapdata must be assigned before
/// SetHammerShoeChips runs, because that method returns at once while inapdata is null.
/// </summary>
public class GlobalInAppBtn : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI offertext;
    [SerializeField] private TextMeshProUGUI buytext;
    /// <summary>
    /// The page whose inappidaction delegate receives this row's taps. It is looked up through the
    /// Displayer by type name rather than set in the Inspector.
    /// </summary>
    GlobalInAppPage chpage;
    public InAppData inapdata;
    public InAppPage inappage;
    private string chattext = string.Empty;
    /// <summary>
    /// Seven layout variants, one per bundle type. SetHammerShoeChips switches all of them off and
    /// then switches on only those whose key matches inapptype.
    /// </summary>
    [SerializeField] private GameObject onlychips;
    [SerializeField] private GameObject onlyhammer;
    [SerializeField] private GameObject onlyshoes;
    [SerializeField] private GameObject onlychipshammer;
    [SerializeField] private GameObject onlychipsshoes;
    [SerializeField] private GameObject onlyshoeshammer;
    [SerializeField] private GameObject onlychipshammershoes;
    /// <summary>
    /// Child names searched under each variant. Each named child must hold an "Amount" text, and
    /// the chips child also a "Membership" text; otherwise FindChild returns null and the chained
    /// SetText call throws.
    /// </summary>
    public string chipstring = "chips";
    public string hammerstring = "hammer";
    public string shoesstring = "shoes";


    /// <summary>
    /// Compared with inapptype by exact Equals, except the membership key, which is matched with
    /// Contains.
    /// </summary>
    string serverchipskey = "chips";
    string serverhammerkey = "hammer";
    string servershoeskey = "shoes";
    string serverhammershoekey = "hammershoe";
    string serverhammershoechipskey = "hammershoechips";
    string servermembershipkey = "mambership";
    string serverhammerchipskey = "chipshammer";
    string serverchipsshoekey = "chipsshoe";


    // Use this for initialization
    void Start()
    {
        chpage = Singleton<Displayer>.Instance.GetTargetViewer(Type.GetType("GlobalInAppPage")) as GlobalInAppPage;
        GetComponent<Button>().onClick.AddListener(InAppOperation);
    }
    void OnEnable()
    {
        // OnEnable runs before Start on the first activation and again on every re-enable, so the
        // page reference is refreshed whenever the row becomes active.
        chpage = Singleton<Displayer>.Instance.GetTargetViewer(Type.GetType("GlobalInAppPage")) as GlobalInAppPage;
    }
    public void SetHammerShoeChips()
    {
        if (inapdata == null) return;
        onlyhammer.SetActive(false);
        onlyshoes.SetActive(false);
        onlychips.SetActive(false);
        onlychipshammer.SetActive(false);
        onlychipsshoes.SetActive(false);
        onlyshoeshammer.SetActive(false);
        onlychipshammershoes.SetActive(false);
        // An offer of 20, for example, is shown as "20% Extra".
        offertext.SetText(inapdata.offer.ToString()+"% Extra");
        if(inapdata.offer.Equals("0"))
        {
            offertext.SetText(string.Empty);
        }
        buytext.SetText("Buy For "+ inapdata.price.ToString());
        // Only this branch formats roundchipsamount through decimal.Parse and
        // convertToLacsAndCrores, so that value must be numeric text. The combined layouts write
        // their win*amount strings unchanged. The Membership label is cleared here because the
        // membership branch reuses this same layout.
        if (inapdata.inapptype.Equals(serverchipskey))
        {

            onlychips.SetActive(true);
            onlychips.transform.FindChild(chipstring).transform.FindChild(("Amount")).gameObject.GetComponent<TextMeshProUGUI>().SetText(TeenPattiUtils.convertToLacsAndCrores((decimal.Parse(inapdata.roundchipsamount.ToString()))));
            onlychips.transform.FindChild(chipstring).transform.FindChild(("Membership")).gameObject.GetComponent<TextMeshProUGUI>().SetText(string.Empty);
        }
        if (inapdata.inapptype.Equals(serverhammerkey))
        {
            onlyhammer.SetActive(true);
            onlyhammer.transform.FindChild(hammerstring).transform.FindChild(("Amount")).gameObject.GetComponent<TextMeshProUGUI>().SetText(inapdata.winhammeramount);
        }
        if(inapdata.inapptype.Equals(servershoeskey))
        {
            onlyshoes.SetActive(true);
            onlyshoes.transform.FindChild(shoesstring).transform.FindChild(("Amount")).gameObject.GetComponent<TextMeshProUGUI>().SetText(inapdata.winshoesamount);
        }
        if(inapdata.inapptype.Equals(serverhammershoekey))
        {
            onlyshoeshammer.SetActive(true);
            onlyshoeshammer.transform.FindChild(hammerstring).transform.FindChild(("Amount")).gameObject.GetComponent<TextMeshProUGUI>().SetText(inapdata.winhammeramount);
            onlyshoeshammer.transform.FindChild(shoesstring).transform.FindChild(("Amount")).gameObject.GetComponent<TextMeshProUGUI>().SetText(inapdata.winshoesamount);
        }
        if(inapdata.inapptype.Equals(serverhammerchipskey))
        {
            onlychipshammer.SetActive(true);
            onlychipshammer.transform.FindChild(chipstring).transform.FindChild(("Amount")).gameObject.GetComponent<TextMeshProUGUI>().SetText(inapdata.winchipsamount);
            onlychipshammer.transform.FindChild(hammerstring).transform.FindChild(("Amount")).gameObject.GetComponent<TextMeshProUGUI>().SetText(inapdata.winhammeramount);
        }
        if(inapdata.inapptype.Equals(serverchipsshoekey))
        {
            onlychipsshoes.SetActive(true);
            onlychipsshoes.transform.FindChild(chipstring).transform.FindChild(("Amount")).gameObject.GetComponent<TextMeshProUGUI>().SetText(inapdata.winchipsamount);
            onlychipsshoes.transform.FindChild(shoesstring).transform.FindChild(("Amount")).gameObject.GetComponent<TextMeshProUGUI>().SetText(inapdata.winshoesamount);
        }
        if(inapdata.inapptype.Equals(serverhammershoechipskey))
        {
            onlychipshammershoes.SetActive(true);
            onlychipshammershoes.transform.FindChild(chipstring).transform.FindChild(("Amount")).gameObject.GetComponent<TextMeshProUGUI>().SetText(inapdata.winchipsamount);
            onlychipshammershoes.transform.FindChild(shoesstring).transform.FindChild(("Amount")).gameObject.GetComponent<TextMeshProUGUI>().SetText(inapdata.winshoesamount);
            onlychipshammershoes.transform.FindChild(hammerstring).transform.FindChild(("Amount")).gameObject.GetComponent<TextMeshProUGUI>().SetText(inapdata.winhammeramount);
        }
        // Matched with Contains, so any type whose text includes the membership key reuses the
        // chips-only layout. It shows winchipsamount instead of the rounded chip amount and fills
        // in the Membership label.
        if (inapdata.inapptype.Contains(servermembershipkey))
        {
            onlychips.SetActive(true);
            onlychips.transform.FindChild(chipstring).transform.FindChild(("Amount")).gameObject.GetComponent<TextMeshProUGUI>().SetText(inapdata.winchipsamount);
            onlychips.transform.FindChild(chipstring).transform.FindChild(("Membership")).gameObject.GetComponent<TextMeshProUGUI>().SetText("Membership");
        }
    }
    public void OnPointerDown(PointerEventData eventData)
    {

    }

    public void OnPointerUp(PointerEventData eventData)
    {

    }
    void InAppOperation()
    {
        // Sends the id together with the chip amount; the handler on GlobalInAppPage looks the
        // bundle up by id.
        EventSender.SendEvent<string, string>(chpage.inappidaction, inapdata.inappid, inapdata.roundchipsamount.ToString());
        SoundPage sp = Singleton<Displayer>.Instance.GetTargetViewer(Type.GetType("SoundPage")) as SoundPage;
        EventSender.SendEvent<string>(sp.playsoundbystate, "button");
    }
}
/// <summary>
/// Owns the bundle list. Rows are added through AddChipObject and AddHammerObject. A tap fills the
/// public price, inappid, chips, hammer and shoes fields. ShowInAppFrame hands the selected bundle
/// to GlobalShopPage.
/// </summary>
public class GlobalInAppPage : TargetBaseViewer<GlobalInAppPage>
{
    public Button chipsbutton;
    public Button hammerbutton;
    public Button closebutton;
    public GameObject chipobject;
    public GameObject hammerobject;
    [SerializeField] GameObject chipparent;
    [SerializeField] GameObject hammerparent;
    [SerializeField] GameObject chipparentprefab;
    [SerializeField] GameObject hammerparentprefab;
    [SerializeField] GameObject hammerparentvert;
    public string price;
    public string inappid;
    public string chips;
    public int hammer;
    public int shoes;
    /// <summary>
    /// The bundle last matched by InAppIdActionOperation, which ShowInAppFrame passes on. It stays
    /// null until a tap has matched an id.
    /// </summary>
    private InAppData inapdata;
    /// <summary>
    /// Starts as an empty delegate, so invoking it before Start subscribes the handler does not
    /// throw.
    /// </summary>
    public System.Action<string, string> inappidaction = delegate { };
    /// <summary>
    /// Holds every added bundle in the order it was added, chip and hammer bundles mixed. A
    /// bundle's position here becomes the index reported to the server. inappchips holds only the
    /// chip bundles.
    /// </summary>
    public List<InAppData> inapps = new List<InAppData>();
    public List<InAppData> inappchips = new List<InAppData>();
    public System.Action<string, bool> successinapp = delegate { };
    // Use this for initialization
    void Start()
    {
        chipsbutton.onClick.AddListener(ChipsOperation);
        hammerbutton.onClick.AddListener(HammerOperation);
        inappidaction += InAppIdActionOperation;
        successinapp += SuccessInAppOperation;
        closebutton.onClick.AddListener(CloseOperation);
    }
    void CloseOperation()
    {
        SoundPage sp = Singleton<Displayer>.Instance.GetTargetViewer(Type.GetType("SoundPage")) as SoundPage;
        EventSender.SendEvent<string>(sp.playsoundbystate, "button");
        Hide();
    }
    /// <summary>
    /// A "Fraud" value is reported to the server whatever issuccess says. Any other value shows the
    /// failure popup only when issuccess is false. A success triggers nothing here.
    /// </summary>
    void SuccessInAppOperation(string genuinefake, bool issuccess)
    {
        if (genuinefake.Equals("Fraud"))
        {
            TeenPattiServer.instance.SendFraudCase();
        }
        else
        {
            if (!issuccess)
            {
                PopupPanelPage pp = Singleton<Displayer>.Instance.GetTargetViewer(Type.GetType("PopupPanelPage")) as PopupPanelPage;
                pp.PassMessageWithTitle("InApp Failed", "your inapp failed or canceled .");
            }
        }
    }
    /// <summary>
    /// Mirrors HammerOperation. The active tab's button is disabled and only its list is shown, and
    /// hammerparentvert is hidden in both cases.
    /// </summary>
    void ChipsOperation()
    {
        chipsbutton.interactable = false;
        hammerbutton.interactable = true;
        chipobject.SetActive(true);
        hammerobject.SetActive(false);
        hammerparentvert.SetActive(false);
    }
    void HammerOperation()
    {
        chipsbutton.interactable = true;
        hammerbutton.interactable = false;
        chipobject.SetActive(false);
        hammerobject.SetActive(true);
        hammerparentvert.SetActive(false);
    }
    public void AddChipObject(InAppData inapdata)
    {
        inapps.Add(inapdata);
        inappchips.Add(inapdata);
        GameObject go = Instantiate(chipparentprefab);
        // SetParent keeps the world transform by default, which can change the local scale.
        // Resetting it to one sizes the row to its parent. The data is set before
        // SetHammerShoeChips, which does nothing while inapdata is null.
        go.transform.SetParent(chipparent.transform);
        go.transform.localScale = Vector3.one;
        GlobalInAppBtn inapbtn = go.GetComponent<GlobalInAppBtn>();
        inapbtn.inapdata = inapdata;
        go.SetActive(true);
        inapbtn.SetHammerShoeChips();

    }
    public void AddHammerObject(InAppData inapdata)
    {
        // Hammer bundles join only inapps, not inappchips, but they still take up a position in
        // the shared index.
        inapps.Add(inapdata);
        GameObject go = Instantiate(hammerparentprefab);
        go.transform.SetParent(hammerparent.transform);
        go.transform.localScale = Vector3.one;
        GlobalInAppBtn inapbtn = go.GetComponent<GlobalInAppBtn>();
        inapbtn.inapdata = inapdata;
        go.SetActive(true);
        inapbtn.SetHammerShoeChips();

        hammerparentvert.SetActive(false);
    }
    /// <summary>
    /// Every Show returns to the chips tab and hides both tab buttons, so the chips list is the one
    /// displayed.
    /// </summary>
    protected override void Show(GlobalInAppPage page)
    {
        base.Show(this);
        chipsbutton.interactable = false;
        hammerbutton.interactable = true;
        chipobject.SetActive(true);
        hammerobject.SetActive(false);
        hammerparentvert.SetActive(false);
        chipsbutton.gameObject.SetActive(false);
        hammerbutton.gameObject.SetActive(false);
    }
    public void InAppIdActionOperation(string id, string amount)
    {
        // The tapped bundle is matched by its id, so bundles that share a chip amount stay apart
        // for both the data and the index.
        inapdata = inapps.Find(x => x.inappid.Equals(id));
        if(inapdata!=null)
        {
            // FindIndex uses the same predicate as Find, so with duplicate ids both return the
            // first match. Adding 1 makes the position 1-based: the third bundle added is reported
            // as 3.
            int index = inapps.FindIndex(x => x.inappid.Equals(id));
            price = inapdata.price.ToString();
            inappid = inapdata.inappid;
            chips = inapdata.roundchipsamount.ToString();
            // int.Parse throws FormatException when the hammer or shoe amount is not whole-number
            // text. In that case price, inappid and chips are already updated, but shoes is not
            // and the server call is never made.
            hammer = int.Parse(inapdata.roundhammeramount.ToString());
            shoes = int.Parse(inapdata.roundshoesamount.ToString());
            TeenPattiServer.instance.SendGlobalPageOpen(index+1);
        }
    }
    /// <summary>
    /// A bundle must already have been matched by InAppIdActionOperation, because SetGlobalIdAction
    /// dereferences the inapdata passed to it. inappid and totaltransactionamount are set before
    /// that call because it reads totaltransactionamount to fill in the amounts.
    /// </summary>
    public void ShowInAppFrame(int indexpos,int purchasedamount)
    {
        Singleton<Displayer>.Instance.Display(Type.GetType("GlobalShopPage"));
        GlobalShopPage gspt = Singleton<Displayer>.Instance.GetTargetViewer(Type.GetType("GlobalShopPage")) as GlobalShopPage;
        gspt.inappid = inappid;
        gspt.totaltransactionamount = purchasedamount;
        gspt.SetGlobalIdAction(indexpos,inapdata);
        Hide();
    }


}
/// <summary>
/// Shows progress for one selected deal. SetGlobalIdAction fills the totals and labels from the
/// bundle and its 1-based index, and the buy button starts a purchase of that bundle.
/// </summary>
public class GlobalShopPage : TargetBaseViewer<GlobalShopPage>
{
    [SerializeField] private UnityEngine.UI.Button changedeal;
    [SerializeField] private UnityEngine.UI.Button closebutton;
    [SerializeField] private UnityEngine.UI.Button buybutton;
    [SerializeField] private UnityEngine.UI.Button vipdealbtn;
    [SerializeField] private UnityEngine.UI.Button supportbtn;
    [SerializeField] private TMPro.TextMeshProUGUI totalchipsamount;
    [SerializeField] private TMPro.TextMeshProUGUI totalpayingamount;
    [SerializeField] private TMPro.TextMeshProUGUI titletext;
    [SerializeField] private TMPro.TextMeshProUGUI purchasedamount;
    [SerializeField] private TMPro.TextMeshProUGUI amountleft;
    [SerializeField] private TMPro.TextMeshProUGUI buyprice;
    [SerializeField] private TMPro.TextMeshProUGUI buyamount;
    [SerializeField] private TMPro.TextMeshProUGUI dealexpiretext;
    [SerializeField] private TMPro.TextMeshProUGUI completeextramount;
    /// <summary>
    /// Set by SetGlobalIdAction and stays -1 until then. After subtracting one, it indexes
    /// perdeducts and lastdeducts.
    /// </summary>
    public int currentIndex = -1;
    /// <summary>
    /// Multiplied by 25000 in SetTotalTransactionsAndLeftAmount.
    /// </summary>
    public int totaltransactionamount;
    public DateTime dealexpireTime = DateTime.Now;
    public string inappid = string.Empty;

    InAppData giapdata;
    /// <summary>
    /// Overwritten by SetGlobalIdAction before the title uses it.
    /// </summary>
    int totaltransactions = 80;
    public int TotalTransactions;

    
    /// <summary>
    /// Each list has nine entries, parsed as decimals and read at currentIndex-1. Only indexes 1
    /// through 9 avoid an ArgumentOutOfRangeException.
    /// </summary>
    public List<string> perdeducts = new List<string> { "25000000000", "25000000000", "25000000000", "25000000000", "30000000000", "30000000000", "50000000000", "30000000000", "40000000000" }; 

    public List<string> lastdeducts = new List<string> { "25000000000", "25000000000", "25000000000", "50000000000", "90000000000", "270000000000", "100000000000", "400000000000", "800000000000" }; 
    public SocialSharingTab stab;

    
    void Start()
    {
        changedeal.onClick.AddListener(ChangeDealOperation);
        closebutton.onClick.AddListener(CloseButtonOperation);
        buybutton.onClick.AddListener(BuyOperation);
        vipdealbtn.onClick.AddListener(VIPOperation);
        supportbtn.onClick.AddListener(SupportOperation);
    }
    protected override void Show(GlobalShopPage gspt)
    {
        base.Show(this);
        // Restores both public lists to these values on every Show, discarding any changes made to
        // them between showings.
        perdeducts = new List<string> { "25000000000", "25000000000", "25000000000", "25000000000", "30000000000", "30000000000", "50000000000", "30000000000", "40000000000" };

        lastdeducts = new List<string> { "25000000000", "25000000000", "25000000000", "50000000000", "90000000000", "270000000000", "100000000000", "400000000000", "800000000000" };
    }
    public void SetGlobalIdAction(int indexa,InAppData iapdata)
    {
        currentIndex = indexa;
        giapdata = iapdata;
        totalchipsamount.SetText(TeenPattiUtils.convertToLacsAndCrores((decimal.Parse(iapdata.roundchipsamount.ToString()))));
        totalpayingamount.SetText("Rs:- " + TeenPattiUtils.FooterConversion(iapdata.price.ToString()));
        // Maps positions 1 through 9 to 2, 3, 4, 8, 12, 16, 20, 40 and 80; any other value falls
        // back to 2. For example, index 4 gives "Make 8 Purchases of Rs 25,000 to complete deal".
        // An out-of-range index still throws two lines later, when perdeducts is read.
        totaltransactions = indexa == 1 ? 2 : indexa == 2 ? 3 : indexa == 3 ? 4 : indexa == 4 ? 8 : indexa == 5 ? 12 : indexa == 6 ? 16 : indexa == 7 ? 20 : indexa == 8 ? 40 : indexa == 9 ? 80 : 2;
        titletext.SetText("Make "+totaltransactions+" Purchases of Rs 25,000 to complete deal");
        SetTotalTransactionsAndLeftAmount();
        buyamount.SetText(TeenPattiUtils.AddCommasOrConvertToLAndCr(decimal.Parse(perdeducts[currentIndex-1])));
        completeextramount.SetText(TeenPattiUtils.AddCommasOrConvertToLAndCr(decimal.Parse(lastdeducts[currentIndex - 1])));
    }
    void SetTotalTransactionsAndLeftAmount()
    {
        // Integer arithmetic; ToString and decimal.Parse only convert the results for formatting.
        // Example: a price of 200000 with totaltransactionamount 3 gives 75000 for amountleft and
        // 200000 - 75000 = 125000 for purchasedamount.
        int totalpurchasedamount = giapdata.price - (totaltransactionamount * 25000);
        int leftamount = totaltransactionamount * 25000;
        purchasedamount.SetText(TeenPattiUtils.AddCommasOrConvertToLAndCr(decimal.Parse(totalpurchasedamount.ToString())));
        amountleft.SetText(TeenPattiUtils.AddCommasOrConvertToLAndCr(decimal.Parse(leftamount.ToString())));
    }
    void VIPOperation()
    {
        // Reopens the bundle list before hiding this page. ChangeDealOperation does exactly the
        // same.
        Singleton<Displayer>.Instance.Display(Type.GetType("GlobalInAppPage"));
        Hide();
    }
    void SupportOperation()
    {
        Singleton<Displayer>.Instance.Display(Type.GetType("SupportPage"));
    }
    void ChangeDealOperation()
    {
        Singleton<Displayer>.Instance.Display(Type.GetType("GlobalInAppPage"));
        Hide();
    }
    void CloseButtonOperation()
    {
        Hide();
    }
    void BuyOperation()
    {
            // The static index is assigned before Purchase is called, so it is already in place
            // when the purchase code runs.
            TeenPattiPlayerInApp.currentIndex = currentIndex;
            TeenPattiPlayerInApp.Purchase(inappid, "MembershipOffer", giapdata);
    }
}
/// <summary>
/// Reports the sprite name of its first child's Image to ChangeDetailPage when the pointer is
/// released.
/// </summary>
public class ImageNameHandler : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    ChangeDetailPage chpage;
    string spritename = string.Empty;
    // Use this for initialization
    void Start()
    {
        // Needs a first child carrying an Image with a sprite assigned. The name is read again in
        // OnEnable, so a sprite swapped while disabled is picked up on re-enable.
        spritename = this.transform.GetChild(0).gameObject.GetComponent<Image>().sprite.name;
        chpage = Singleton<Displayer>.Instance.GetTargetViewer(Type.GetType("ChangeDetailPage")) as ChangeDetailPage;
    }
    void OnEnable()
    {
        spritename = this.transform.GetChild(0).gameObject.GetComponent<Image>().sprite.name;
        chpage = Singleton<Displayer>.Instance.GetTargetViewer(Type.GetType("ChangeDetailPage")) as ChangeDetailPage;
    }
    /// <summary>
    /// Left empty, but implementing IPointerDownHandler makes the EventSystem record this object as
    /// the pressed one, which is what lets OnPointerUp reach it.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
    }

    public void OnPointerUp(PointerEventData eventData)
    {
      EventSender.SendEvent<string>(chpage.profileimagehandler, spritename);
    }
}
