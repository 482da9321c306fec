/*
 * Runs a private-table popup: a slider picks a stake tier whose boot, pot limit and max bet are
 * shown from pvttable records. Create checks the player's chips against the tier's boot, picks a
 * table id and connects; Enter joins by code through the server callback. Both show a popup
 * message when chips are short, and indexValue is the state shared by the slider and both actions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PrivateTable : MonoBehaviour {
	private Text txtBetAmnt;
	private Text txtPotLimit;
	private Text  txtMaxLimit;
	public int indexValue;
	private Transform MainPanel;
	private Transform SliderObj;
	public InputField txtCode;
	private string BetAmnt;
	private string PotLimit;
	private string MaxLimit;
	public float sliderValue;

	[SerializeField]
	private Button createbtn;

	[SerializeField]
	private Button closebtn;

	[SerializeField]
	private Button enterbtn;

	[SerializeField]
	private PrivateTableDatas pvttable;
	public	int currentslidervalue;

	/// <summary>
	/// Shows record 0 at startup, so privatetablerecords must hold at least one entry; the button
	/// listeners are wired here once.
	/// </summary>
	void Start () {
		MainPanel = transform.FindChild ("popup");
		SliderObj = MainPanel.FindChild ("Slider");
		txtBetAmnt = MainPanel.FindChild ("betPanel/txtval").GetComponent<Text>();
		txtPotLimit = MainPanel.FindChild ("PotPanel/txtval").GetComponent<Text>();
		txtMaxLimit = MainPanel.FindChild ("MaxBetPanel/txtval").GetComponent<Text>();
		txtBetAmnt.text = (pvttable.privatetablerecords [0].minbootamount);
		txtPotLimit.text = (pvttable.privatetablerecords [0].potlimit);
		txtMaxLimit.text = (pvttable.privatetablerecords [0].maxbet);
		BetAmnt = pvttable.privatetablerecords[0].minbootamount;
		PotLimit =  pvttable.privatetablerecords [0].potlimit;
		MaxLimit =  pvttable.privatetablerecords [0].maxbet;
		createbtn.onClick.AddListener (CreateOperation);
		closebtn.onClick.AddListener (CloseOperation);
		enterbtn.onClick.AddListener (EnterOperation);

	}

	private void OnEnable()
	{

	}
	private void CreateOperation()
	{

		// minbootamount must parse as a decimal, or Decimal.Parse throws before any page is shown.
		if(Singleton<PlayerProfile>.Instance.playerdb.chippouch.GetPouch.Value >= Decimal.Parse((pvttable.privatetablerecords [indexValue].minbootamount).ToString()))
		{
		Singleton<Displayer>.Instance.Display(typeof(ConnectingPage));
		// Indices 0 to 3 map to tableid1 to tableid4; any other index keeps tableid1.
		double pvttableID =Singleton<PlayerProfile>.Instance.teenpattitabledatas.tableid1;
		if(indexValue == 1)
			pvttableID =Singleton<PlayerProfile>.Instance.teenpattitabledatas.tableid2;
		if(indexValue == 2)
			pvttableID =Singleton<PlayerProfile>.Instance.teenpattitabledatas.tableid3;
		if(indexValue == 3)
			pvttableID =Singleton<PlayerProfile>.Instance.teenpattitabledatas.tableid4;


			// Treats ids with fewer than five characters as absent: 12345 gives "12345" and
			// connects, 0 gives "0" and the connecting page is hidden again.
			if(pvttableID.ToString().Length>=5)
			{
				TeenPattiServer.instance.pvttableid = pvttableID.ToString();
				// Only tiers 0 and 1 start a connection; for 2 or 3 the id is stored but no room
				// is joined and the connecting page stays shown.
				if(indexValue == 0)
				{
					TeenPattiServer.instance.ConnectGamePlayRoom(GAMETYPE.PVT_THOUSAND, null);
				}
				if(indexValue == 1)
				    TeenPattiServer.instance.ConnectGamePlayRoom(GAMETYPE.PVT_TWOTHOUSAND, null);
		
			}
			else{
				Singleton<Displayer>.Instance.Hide(typeof(ConnectingPage));
			}
			
				// The popup closes after any attempt that passed the chip check.
				this.gameObject.SetActive(false);
			
		}
		else{
			Singleton<Displayer>.Instance.Display(typeof(PopupPanelPage));
			PopupPanelPage popup=Singleton<Displayer>.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
			popup.PassMessage("No Sufficient Chips....");
	}
	}

	private void CloseOperation()
	{
		this.gameObject.SetActive(false);

	}

	private void EnterOperation()
	{


if(Singleton<PlayerProfile>.Instance.playerdb.chippouch.GetPouch.Value >= Decimal.Parse((pvttable.privatetablerecords [indexValue].minbootamount).ToString()))
{

// An empty code does nothing: no message and the popup stays open.
if(!string.IsNullOrEmpty(txtCode.text ))

		{

			// The callback gets true when a room with this code was joined; then the stored table
			// data is cleared and the share control on the game view is hidden.
			TeenPattiServer.instance.PrivateTableJoinRoom (txtCode.text,(bool x)=>{

			if(x == true)
			{




				Singleton<PlayerProfile>.Instance.teenpattitabledatas = null;
				this.gameObject.SetActive(false);

				GamePlayThreeCard gmplaythreecard =Singleton<Displayer>.Instance.GetTargetViewer(typeof(GamePlayThreeCard)) as GamePlayThreeCard;
				gmplaythreecard.shareobject.gameObject.SetActive(false);
				// Only tiers 0 and 1 get a table name; other tiers leave currentTablename
				// unchanged.
				if(indexValue == 0)
				{
					TeenPattiServer.instance.currentTablename = "PRIVATETHOUSAND";
				}
				if(indexValue == 1)
				{
					TeenPattiServer.instance.currentTablename = "PRIVATETWOTHOUSAND";
				}

			}	
			else{
				Singleton<Displayer>.Instance.Display(typeof(PopupPanelPage));
				PopupPanelPage popup=Singleton<Displayer>.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
				popup.PassMessage("No room found....");
		    	}
			});
		}
	}else{
				Singleton<Displayer>.Instance.Display(typeof(PopupPanelPage));
				PopupPanelPage popup=Singleton<Displayer>.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
				popup.PassMessage("No Sufficient Chips....");
				
			}
	}

	/// <summary>
	/// Snaps the slider to one of two tiers: 0.2 gives index 0 and the slider jumps to 0, while 0.3
	/// gives index 1 and the slider jumps to 1.
	/// </summary>
	public void OnSliderMoved()
	{
			 sliderValue =  SliderObj.GetComponent<Slider> ().value;
			// Seeding with the current index means a value outside 0 to 1 keeps the previous tier.
			currentslidervalue  = indexValue;
		if(sliderValue >= 0 && sliderValue <= 0.25f)
				{
			indexValue = 0;
				currentslidervalue = indexValue;
				}
		if(sliderValue > 0.25f && sliderValue <=1f)
				{
			indexValue = 1;
				
currentslidervalue = indexValue;
				}
		if(currentslidervalue ==0)
				{
					indexValue = 0;
					sliderValue = 0.0f;
			// Writing the slider value here may raise the slider's change event again; the snapped
			// value lands on the same tier, so the result is the same.
			SliderObj.GetComponent<Slider> ().value =0.0f;

				}
				if(currentslidervalue ==1)
				{
					indexValue = 1;
					sliderValue = 1f;

					SliderObj.GetComponent<Slider> ().value =1f;
				}


		// The fields and labels are refreshed from the chosen tier's record, so the index must be
		// within privatetablerecords.
		BetAmnt = pvttable.privatetablerecords [indexValue].minbootamount;
		PotLimit =  pvttable.privatetablerecords [indexValue].potlimit;
		MaxLimit = pvttable.privatetablerecords [indexValue].maxbet;

		txtBetAmnt.text = pvttable.privatetablerecords [indexValue].minbootamount;
		txtPotLimit.text = pvttable.privatetablerecords [indexValue].potlimit;
		txtMaxLimit.text = pvttable.privatetablerecords [indexValue].maxbet;
	}

	public void OnJoin()
	{
		// Maps indexValue 0 to 3 onto 8 to 11; any other index keeps 8.
		int count  =8;
		if (indexValue == 0) {
			count = 8;
		} else if (indexValue == 1) {
			count = 9;
		} else if (indexValue == 2) {
			count = 10;
		} else if (indexValue == 3) {
			count = 11;
		}


	}

	public void OnTableConnect()
	{
	}

	IEnumerator nowConnectOnPrivateTable()
	{
		// Waits one second and then ends.
		yield return new WaitForSeconds (1);


	}


}
