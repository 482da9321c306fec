/*
 * Holds one shop offer's details, stored as strings by SetInAppData, and controls which reward
 * icons appear on it. The shoes, chips and hammer icons are hidden on Start and on every enable.
 * ShoeChipsHammerActivate then turns on the icons named by the stored inapp type, skipping any
 * icon left unassigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopPacket : MonoBehaviour {
	public Button inappbtn;
	public Image shoes;
	public Image chips;
	public Image hammer;
	public string prodoffer;
	public string prodprice;
	public string prodwinshoesamount;
	public string prodwinchipsamount;
	public string prodwinhammeramount;
	public string prodinappid;
	public string prodinapptype;
	/// <summary>
	/// Only stores the values; no icon changes until ShoeChipsHammerActivate next runs.
	/// </summary>
	public void SetInAppData(string offer, string price, string winshoesamount, string winchipsamount, string winhammeramount, string inappid, string inapptype)
	{
		prodoffer = offer;
		prodprice = price;
		prodwinchipsamount = winchipsamount;
		prodwinshoesamount = winshoesamount;
		prodwinhammeramount = winhammeramount;
		prodinappid = inappid;
		prodinapptype = inapptype;
	}
	// Use this for initialization
	void Start () {
		// Start runs once per component, so re-enabling the packet adds no duplicate listener.
		inappbtn.onClick.AddListener(InAppOperation);
		if(shoes!=null)
		{
			shoes.gameObject.SetActive(false);
		}
		if(chips!=null)
		{
			chips.gameObject.SetActive(false);
		}
		if(hammer!=null)
		{
			hammer.gameObject.SetActive(false);
		}
	}
	void OnEnable()
	{
		if(shoes!=null)
		{
			shoes.gameObject.SetActive(false);
		}
		if(chips!=null)
		{
			chips.gameObject.SetActive(false);
		}
		if(hammer!=null)
		{
			hammer.gameObject.SetActive(false);
		}
	}
	void InAppOperation()
	{
	}
	void ShoeChipsHammerActivate()
	{
		// Matching is exact and case-sensitive: ShoesHammerChips shows all three icons, while an
		// unknown or null type shows none.
		switch(prodinapptype)
		{
		case "Shoes":
			if(shoes!=null)
			{
				shoes.gameObject.SetActive(true);
			}
			break;
		case "Chips":
			if(chips!=null)
			{
				chips.gameObject.SetActive(true);
			}
			break;
		case "ChipsHammer":
			if(chips!=null)
			{
				chips.gameObject.SetActive(true);
			}
			if(hammer!=null)
			{
				hammer.gameObject.SetActive(true);
			}
			break;
		case "Hammer":
			if(hammer!=null)
			{
				hammer.gameObject.SetActive(true);
			}
			break;
		case "ShoesHammer":
			if(hammer!=null)
			{
				hammer.gameObject.SetActive(true);
			}
			if(shoes!=null)
			{
				shoes.gameObject.SetActive(true);
			}
			break;
		case "ShoesHammerChips":
			if(hammer!=null)
			{
				hammer.gameObject.SetActive(true);
			}
			if(shoes!=null)
			{
				shoes.gameObject.SetActive(true);
			}
			if(chips!=null)
			{
				chips.gameObject.SetActive(true);
			}
			break;
		}
	}
}
