/*
 * Shows an offer popup when chips run low, picking an in-app chip pack sized to the player's
 * balance and showing its bonus percentage, chip reward and price. GetPopupData chooses the pack
 * from the InAppPage lists, fills the texts and stores the pack and its id, which BuyOperation
 * passes to the purchase call, so it must run before the buy button is used. Closing brings the
 * deal button of the card game page back on screen.
 */
using System;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class RuningOutPage : TargetBaseViewer<RuningOutPage> {
	[SerializeField]private TextMeshProUGUI percentagetext;
	[SerializeField]private TextMeshProUGUI rewardchips;
	[SerializeField]private TextMeshProUGUI priceamount;
	[SerializeField]private Button buybutton;
	[SerializeField]private Button closebutton;
	[SerializeField] private string inappid;
	public string testingchispamount = "100000";
	/// <summary>
	/// Starts as a no-op delegate so invoking it before Start, or with no other listener, does
	/// nothing; Start appends the handler that stores the id.
	/// </summary>
	public Action<string> inappidaction = delegate(string a)
	{
	};
	public Action<string, string, string> runoutdatasetaction = delegate(string a, string b, string c)
	{
	};
	public InAppData inapdata;
	private void Start()
	{
		this.runoutdatasetaction = (Action<string, string, string>)Delegate.Combine(this.runoutdatasetaction, new Action<string, string, string>(this.RunOutDataSetOperation));
		this.inappidaction = (Action<string>)Delegate.Combine(this.inappidaction, new Action<string>(this.InAppIdAction));
		this.buybutton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.BuyOperation));
		this.closebutton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.CloseOperation));
	}
	protected override void Show(RuningOutPage page)
	{
		base.Show(this);
		SoundPage soundpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
		EventSender.SendEvent<string>(soundpage.playsoundbystate, "popup");
	}
	private void InAppIdAction(string idaction)
	{
		this.inappid = idaction;
	}
	private void CloseOperation()
	{
		GamePlayThreeCard gamePlayThreeCard = Singleton<Displayer>.Instance.GetTargetViewer(typeof(GamePlayThreeCard)) as GamePlayThreeCard;
		gamePlayThreeCard.dealbtn.gameObject.SetActive(true);
		base.Hide();
	}
	private void RunOutDataSetOperation(string percentdata, string rewarddata, string pricedata)
	{
		// Example: "10" gives "+10% " and "chips" on the next line.
		string textbytmp = "+" + percentdata + "% \nchips";
		this.percentagetext.SetText(textbytmp);
		decimal result = decimal.Parse(rewarddata);
		this.rewardchips.SetText(TeenPattiUtils.convertToLacsAndCrores(result));
		this.priceamount.SetText(pricedata);
	}
	[ContextMenu("TestingChips")]
	private void TestingChipsB()
	{
		this.GetPopupData(this.testingchispamount);
	}
	public void GetPopupData(string amount)
	{
		decimal chipsamount = decimal.Parse(amount.ToString());
		InAppPage inappPage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(InAppPage)) as InAppPage;
		this.inapdata = null;
		// Walks from the largest pack down to index 1 and keeps the first whose chip amount is
		// under ten times the balance. Example: a balance of 100000 picks the largest pack below
		// 1000000.
		for (int i = inappPage.inappchips.Count - 1; i > 0; i--)
		{
			if (decimal.Parse(inappPage.inappchips[i].roundchipsamount.ToString()) < decimal.Parse(amount) * 10m)
			{
				this.inapdata = inappPage.inappchips[i];
				break;
			}
		}
		// With no match the pick falls back to the first entry of the separate inapps list.
		if (this.inapdata == null)
		{
			this.inapdata = inappPage.inapps[0];
		}
		// A balance above the largest pack's amount replaces any earlier pick with that largest
		// pack.
		if (decimal.Parse(amount) > decimal.Parse(inappPage.inappchips[inappPage.inappchips.Count - 1].roundchipsamount.ToString()))
		{
			this.inapdata = inappPage.inappchips[inappPage.inappchips.Count - 1];
		}
		this.RunOutDataSetOperation("10", this.inapdata.roundchipsamount.ToString(), this.inapdata.price.ToString());
		this.inappid = this.inapdata.inappid;
	}
	/// <summary>
	/// Relies on GetPopupData having set inapdata and inappid.
	/// </summary>
	private void BuyOperation()
	{
		TeenPattiPlayerInApp.Purchase(this.inappid, this.inapdata.inapptype, this.inapdata);
	}
}
