/*
 * Membership popup: showing it fills the chips and price text from the LoadResources viewer's
 * membership data, stores the in-app id and plays a popup sound. The buy button passes that data
 * to TeenPattiPlayerInApp.Purchase under the "Membership" tag. The lrc reference that buying reads
 * is only assigned in Show, so the page must be shown before buying. CutAmountSet and
 * SetCounterSet both turn a membership counter into player-profile flags and a MenuPage offers
 * panel or label. CutAmountSet also hides the connecting page, reports a "Membership" response and
 * closes the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MembershipPage : TargetBaseViewer<MembershipPage>
{
	#region Declaration
	[SerializeField] private Button closebtn = null;
	[SerializeField] private Button buybtn = null;
	[SerializeField] private TextMeshProUGUI chipstext = null;
	[SerializeField] private TextMeshProUGUI pricetext = null;
	[SerializeField] private TextMeshProUGUI membercountertext = null;
	private LoadResources lrc = null;
	#endregion

	#region Variable
	[SerializeField]
	private string inappid = string.Empty;
	#endregion
	private void Start()
	{
		closebtn.onClick.AddListener(CloseOperation);
		buybtn.onClick.AddListener(BuyOperation);
	}

	private void CloseOperation()
	{
		Hide();
	}

	protected override void Show(MembershipPage mempage)
	{
		base.Show(this);
		lrc = Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoadResources)) as LoadResources;
		chipstext.SetText(lrc.defaultvalues.membershipdata.winchipsamount);
		pricetext.SetText(lrc.defaultvalues.membershipdata.price.ToString());
		inappid = lrc.defaultvalues.membershipdata.inappid;
		SoundPage soundpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
		EventSender.SendEvent(soundpage.playsoundbystate, "popup");
	}
	[ContextMenu("CreateMembershipTable")]
	private void CreateTable()
	{
		
	}
	public void CutAmountSet(int val)
	{
		MenuPage menupage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(MenuPage)) as MenuPage;
		Singleton<Displayer>.Instance.Hide(typeof(ConnectingPage));

		// Counter mapping: 0 or less clears isMembership and shows the VVIP offers, 1 and 2 set
		// membership and show the VVIP label, and 3 or more set membership only.
		if(val < 1)
		{
			//Display VVIP Label And Offers;
			Singleton<PlayerProfile>.Instance.teenpattiserverplayer.isMembership = false;
			menupage.ActivateVVIPOffers();
		}else
		{
			Singleton<PlayerProfile>.Instance.teenpattiserverplayer.isMembership = true;
		}

		
		if(val > 0 && val < 3)
		{
			menupage.ActivateVVIPLabel();
		}
		// Every value under 3, including 0 and negatives, sets isVVIP to true; nothing in this
		// method sets it to false.
		if(val < 3)
		{
			Debug.Log("VVIP Operation " + Singleton<PlayerProfile>.Instance.teenpattiserverplayer.isVVIP);
			Singleton<PlayerProfile>.Instance.teenpattiserverplayer.isVVIP = true;
		}
		
		membercountertext.SetText(val.ToString());

		if(val == 0)
		{
			//Display VVIP Label And Offers;
			
			menupage.ActivateVVIPOffers();
		}
		
		TeenPattiPlayerInApp.Response("Membership");
		Hide();
	}
	public void SetCounterSet(int val)
	{
		MenuPage menupage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(MenuPage)) as MenuPage;

		if(val < 1)
		{
			//Display VVIP Label And Offers;
			Singleton<PlayerProfile>.Instance.teenpattiserverplayer.isMembership = false;
			menupage.ActivateVVIPOffers();
		}else
		{
			Singleton<PlayerProfile>.Instance.teenpattiserverplayer.isMembership = true;
		}

		
		if(val > 0 && val < 3)
		{
			menupage.ActivateVVIPLabel();
		}
		if(val < 3)
		{
			Debug.Log("VVIP Operation XXX " + Singleton<PlayerProfile>.Instance.teenpattiserverplayer.isVVIP);
			Singleton<PlayerProfile>.Instance.teenpattiserverplayer.isVVIP = true;
		}
		
		membercountertext.SetText(val.ToString());

		if(val == 0)
		{
			//Display VVIP Label And Offers;
			
			menupage.ActivateVVIPOffers();
		}
		// Only an exact 3 runs the non-VIP chips limit check.
		if(val == 3)
		{
			menupage.CheckNonVipMemberchipsLimit();			
		}
	}
	private void BuyOperation()
	{
		
		// Takes the id from lrc's membership data rather than the inappid field; lrc is null until
		// Show has run.
		TeenPattiPlayerInApp.Purchase(lrc.defaultvalues.membershipdata.inappid  , "Membership", lrc.defaultvalues.membershipdata);
	}
}
