using UnityEngine;
using PlayerIOClient;

/// <summary>
/// The admin panel's result list: PassObject replaces the rows with one UerData row per player
/// record (UserDetails) found by a leaderboard, name or referral search.
/// </summary>
public class Board : MonoBehaviour
{
	[SerializeField]
	private GameObject rowprefab;

	[SerializeField]
	private Transform content;

	public void PassObject(DatabaseObject[] players)
	{
		for (int i = content.childCount - 1; i >= 0; i--)
		{
			Destroy(content.GetChild(i).gameObject);
		}

		if (players == null)
		{
			return;
		}

		for (int i = 0; i < players.Length; i++)
		{
			DatabaseObject player = players[i];
			string fbid = player.Contains("FbId") ? player.GetString("FbId") : string.Empty;
			string name = player.Contains("PlayerName") ? player.GetString("PlayerName") : string.Empty;
			string chips = player.Contains("chips") ? player.GetString("chips") : "0";
			string refid = player.Contains("ReferalCode") ? player.GetDouble("ReferalCode").ToString() : string.Empty;

			GameObject row = Instantiate(rowprefab);
			row.transform.SetParent(content);
			row.transform.localScale = Vector3.one;
			row.SetActive(true);
			// The row's id is the record key: picking the row fills the menu's referral panel with it.
			row.GetComponent<UerData>().UserData(player.Key, !string.IsNullOrEmpty(fbid), name, chips, refid);
		}
	}
}
