/*
 * Drives one purchase button in the flash offer. SetHammerShoeChips fills its offer and price
 * labels from inapdata and shows the reward panel that matches inapdata.inapptype. A click sends
 * inapdata.inappid through the FlashInApp viewer's inappidaction event, then plays the button
 * sound. The FlashInApp viewer is looked up from the Displayer in both Start and OnEnable.
 * SetHammerShoeChips returns early while inapdata is null, but a click expects inapdata to be
 * assigned.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class FlashInAppBtn : MonoBehaviour
{    

    [SerializeField]
    private TextMeshProUGUI offertext, buytext;

    /// <summary>
    /// The inappidaction event of this viewer receives the product id on click. OnEnable runs
    /// before Start, so it is set from the first activation and fetched again on each later one.
    /// </summary>
    private FlashInApp chpage;
    
    public InAppData inapdata;
    public InAppPage inappage;

    private string chattext = string.Empty;

    /// <summary>
    /// Names of the child objects under each reward panel. Each child holds an "Amount" text, and
    /// the chips child of onlychips also holds a "Membership" text.
    /// </summary>
    public string chipstring = "chips";
    public string hammerstring = "hammer";
    public string shoesstring = "shoes";

    /// <summary>
    /// One panel for each reward combination. SetHammerShoeChips hides all seven, then shows the
    /// one whose key matches the product type.
    /// </summary>
    [SerializeField]
    private GameObject onlychips,onlyhammer,onlyshoes,onlychipshammer,onlychipsshoes,onlyshoeshammer,onlychipshammershoes;

    /// <summary>
    /// These values are compared with inapdata.inapptype. All of them must match exactly, except
    /// servermembershipkey, which only has to appear inside the type.
    /// </summary>
    private string serverchipskey = "chips";
    private string serverhammerkey = "hammer";
    private string servershoeskey = "shoes";
    private string serverhammershoekey = "hammershoe";
    private string serverhammershoechipskey = "hammershoechips";
    private string servermembershipkey = "mambership";

    private string serverhammerchipskey = "chipshammer";
    private string serverchipsshoekey = "chipsshoe";
    
    void Start()
    {
        chpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(FlashInApp)) as FlashInApp;

        GetComponent<Button>().onClick.AddListener(() => InAppOperation());
    }

    void OnEnable()
    {
        chpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(FlashInApp)) as FlashInApp;
    }


    public void SetHammerShoeChips()
    {
        if(inapdata == null)
        {
            return;
        }

        // Every panel is reset first, so a reused button does not keep the panel of its previous
        // product. An inapptype that matches no key leaves all seven hidden.
        onlyhammer.SetActive(false);
        onlyshoes.SetActive(false);
        onlychips.SetActive(false);
        onlychipshammer.SetActive(false);
        onlychipsshoes.SetActive(false);
        onlyshoeshammer.SetActive(false);
        onlychipshammershoes.SetActive(false);

        // A server offer of "20" shows "20% Extra", while exactly "0" blanks the label instead.
        offertext.SetText(inapdata.offer + "% Extra");

        if(inapdata.offer.Equals("0"))
        {
            offertext.SetText(string.Empty);             // For 0% Offer empty string 
        }

        buytext.SetText("Buy For " + inapdata.price);

        // The type checks are separate ifs, not else-ifs, so each key is tested in turn. Because
        // the exact keys are all different, no more than one of the exact checks can succeed.
        if (inapdata.inapptype.Equals(serverchipskey))
        {
            onlychips.SetActive(true);
            onlychips.transform.FindChild(chipstring).transform.FindChild("Amount").gameObject.GetComponent<TextMeshProUGUI>().SetText(inapdata.winchipsamount);
            // This clears the membership label that the membership branch below sets on the same
            // panel, so plain chips never show it.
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

        // Contains is used here instead of Equals, so any inapptype with this key inside it uses
        // the chips panel. That panel then shows the chips amount with a "Membership" label.
        if(inapdata.inapptype.Contains(servermembershipkey))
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

    /// <summary>
    /// Needs chpage resolved and inapdata set. The product id is sent before the click sound is
    /// played.
    /// </summary>
    private void InAppOperation()
    {
        EventSender.SendEvent(chpage.inappidaction, inapdata.inappid);

        SoundPage soundpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
        EventSender.SendEvent(soundpage.playsoundbystate, "button");

    }

}
