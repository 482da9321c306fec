using System;
using UnityEngine;

/// <summary>
/// The signed-in player's local record (PlayerProfile.playerdb): who it is (uniqueconid, the
/// unique name, the Facebook id), the picture, and the chip and coin pouches the pages show.
/// </summary>
public class PlayerDB
{
	public string uniqueconid = string.Empty;
	public string uniquename = string.Empty;
	public string facebookid = string.Empty;

	public IPouch<decimal?> chippouch = new Pouch(POUCHTYPE.CHIPS);
	public IPouch<decimal?> coinpouch = new Pouch(POUCHTYPE.MONEY);

	private Sprite playerpic;
	private MonoBehaviour owner;

	public PlayerDB(MonoBehaviour owner, Sprite defaultpic)
	{
		this.owner = owner;
		playerpic = defaultpic;
	}

	/// <summary>
	/// The Facebook picture once PassData has loaded it, else the default avatar.
	/// </summary>
	public Sprite PlayerPic
	{
		get
		{
			return playerpic;
		}
	}

	public void AddChips(decimal chips)
	{
		chippouch.Increment(chips);
	}

	public void MinusChips(decimal chips)
	{
		chippouch.Decrement(chips);
	}

	public void AddCoin(decimal coin)
	{
		coinpouch.Increment(coin);
	}

	public void MinusCoin(decimal coin)
	{
		coinpouch.Decrement(coin);
	}

	/// <summary>
	/// Loads the picture of the Facebook user id into PlayerPic, then runs done. A failed or blank
	/// download keeps the default avatar; done runs in both cases.
	/// </summary>
	public void PassData(string userid, Action done)
	{
		facebookid = userid;
		if (owner == null)
		{
			EventSender.SendEvent(done);
			return;
		}
		string url = "https://graph.facebook.com/" + userid + "/picture?type=large";
		owner.StartCoroutine(TeenPattiUtils.DownloadImage(url, (Texture texture) =>
		{
			Texture2D texture2d = texture as Texture2D;
			if (texture2d != null && texture2d.width > 16)
			{
				playerpic = Sprite.Create(texture2d, new Rect(0, 0, texture2d.width, texture2d.height), new Vector2(0.5f, 0.5f), 128);
			}
			EventSender.SendEvent(done);
		}));
	}
}
