using UnityEngine;

/// <summary>
/// The signed-in player: the server record (teenpattiserverplayer), the private table ids
/// (teenpattitabledatas) and the local record with the chip pouch (playerdb), which exists once
/// SetFacebookProfile has been called at login.
/// </summary>
public class PlayerProfile : Singleton<PlayerProfile>
{
	public TeenPattiPlayerServer teenpattiserverplayer = new TeenPattiPlayerServer();

	public TeenPattiPlayerTableDatas teenpattitabledatas;

	public PlayerDB playerdb;

	[SerializeField]
	private Sprite defaultpic;

	/// <summary>
	/// Starts a new local record for the player who signs in: the connection id, the Facebook id
	/// (empty for a guest), and the name, which is the guest name or else the Facebook name.
	/// </summary>
	public void SetFacebookProfile(string uniqueconid, string facebookid, string guestname, string facebookname)
	{
		playerdb = new PlayerDB(this, defaultpic);
		playerdb.uniqueconid = uniqueconid;
		playerdb.facebookid = facebookid;
		playerdb.uniquename = string.IsNullOrEmpty(guestname) ? facebookname : guestname;
	}
}
