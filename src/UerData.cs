/*
 * Fills one player row with id, chips, name and reference id, and hands those label values to
 * MenuPage when its picker item is clicked. For social accounts it downloads a larger profile
 * picture and swaps it in when it arrives.
 */
using UnityEngine;
using UnityEngine.UI;

public class UerData : MonoBehaviour {

    [SerializeField]
    private Sprite profilesprite;
	
	[SerializeField]
	private Image profileimage;

	[SerializeField]
	private Text playername;

	[SerializeField]
	private Text Id;

	[SerializeField]
	private Text Chips;

	[SerializeField]
	private Text refTex;

	public Picker.PickerItem pkitem;

	public MenuPage mpage;
	
	void Start ()
	{

		pkitem.onClick.AddListener(PickerOperation);
	}

	private void PickerOperation()
	{
		// Passes the text currently shown, so UserData must run first for the panel to get real
		// values.
		mpage.SetpanelData(Id.text, Chips.text, playername.text,refTex.text);
	}

    public void UserData(string id, bool isfb, string name, string chips,string refid)
    {

        // The default sprite is set first and stays if the download fails or is too small.
        profileimage.sprite = profilesprite;
		if (isfb)
		{
			string url = "https://graph.facebook.com/" + id + "/picture?type=large";
			StartCoroutine(TeenPattiUtils.DownloadImage(url, (Texture downloaded) =>
			{
				Texture2D texture = (Texture2D) downloaded;

				// A texture 16 pixels wide or narrower is ignored.
				if (texture != null && texture.width > 16)
				{
					Sprite spr = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f),
						128);
					profileimage.sprite = spr;
				}
			}));
		}


        Id.text = id;
		Chips.text = chips;
		playername.text = name;
		refTex.text = refid;
    }
	
}
