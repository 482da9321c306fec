/*
 * Each time the object is enabled, picks a table sprite and a background sprite from the
 * tableNumber set in the Inspector. Numbers with no branch of their own fall back to the pink
 * table on the regular background. Awake, Start, Update and OnDisable do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class TableSpriteSelector : MonoBehaviour {
	public Image imgTable;
	public Image imgBackground;

	public List<Sprite> spTableList;
	public Sprite pinkTable,orangeTable,darkBluTable,bluTable,coffeTable,greenTable,goldTable;
	public Sprite Spr_BG_Coffee,Spr_BG_Darkblue,Spr_BG_Gold,Spr_BG_Green,Spr_BG_Regular;

	public int tableNumber;

	void Awake () {
	}

	/// <summary>
	/// The selection runs on every enable, so a tableNumber changed while the object is disabled
	/// takes effect the next time it is enabled.
	/// </summary>
	public void OnEnable()
	{
        MyDebug.Log("Table Number : " + tableNumber);
		// The table image is activated before branching, so only the table 4 branch leaves it
		// hidden.
		imgTable.gameObject.SetActive (true);
		// For example, 13 gives the coffee table on the regular background, while 6 pairs the gold
		// table with the gold background.
		if (tableNumber == 13) {
			imgTable.sprite = coffeTable;
			imgBackground.sprite =Spr_BG_Regular;

		}
		else if (tableNumber == 8) {
			imgTable.sprite = pinkTable;
			imgBackground.sprite =Spr_BG_Regular;
		}
		else if (tableNumber == 7) {
			imgTable.sprite = pinkTable;
			imgBackground.sprite =Spr_BG_Regular;
		} else if (tableNumber == 6) {
			imgTable.sprite = goldTable;
			imgBackground.sprite =Spr_BG_Gold;
		} else if (tableNumber == 5) {
			imgTable.sprite = greenTable;
			imgBackground.sprite =Spr_BG_Green;
		} else if (tableNumber == 4) {
			// Table 4 hides the table image; the next enable shows it again.
			imgTable.gameObject.SetActive (false);
			imgBackground.sprite =Spr_BG_Coffee;
		} else if (tableNumber == 3) {
			imgTable.sprite = darkBluTable;
			imgBackground.sprite =Spr_BG_Darkblue;
		} else if (tableNumber == 2) {
			imgTable.sprite = bluTable;
			imgBackground.sprite =Spr_BG_Regular;
		} else if (tableNumber == 1) {
			imgTable.sprite = orangeTable;
			imgBackground.sprite =Spr_BG_Regular;
		} else {
			imgTable.sprite = pinkTable;
			imgBackground.sprite =Spr_BG_Regular;
		}
	}

	void Start(){
	}

	void Update ()
	{

	}

	void OnDisable(){

	}
}
