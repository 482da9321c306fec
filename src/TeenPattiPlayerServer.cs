using System;

/// <summary>
/// The signed-in player's record as the lobby server knows it: ids, names, chips, coins, hammers,
/// shoes and the VIP, membership and blocked flags.
/// </summary>
[Serializable]
public class TeenPattiPlayerServer
{
	public string uniqueid = string.Empty;
	public string playername = string.Empty;
	public string guestid = string.Empty;
	public string guestname = string.Empty;
	public string facebookid = string.Empty;
	public string facebookname = string.Empty;
	public decimal chips;
	public decimal coins;
	public int hammer;
	public int shoes;
	public int avatarid = -1;
	public double referalid;
	public string tableids = string.Empty;
	public bool isMembership;
	public bool isVVIP;
	public bool isBlocked;

	/// <summary>
	/// chips as sent to the server.
	/// </summary>
	public string chipstring
	{
		get
		{
			return chips.ToString();
		}
	}

	public string coinstring
	{
		get
		{
			return coins.ToString();
		}
	}
}
