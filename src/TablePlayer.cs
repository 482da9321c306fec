/*
 * Serializable record of one seated player's state, kept as a plain set of fields; an unset player
 * shows as Guest with chips "0" and blank id strings.
 */
using UnityEngine;

[System.Serializable]
public class TablePlayer {
	public string uniqueid=string.Empty;
	public int serverposition;
	public string playername = "Guest";
	public string chips = "0";
	public bool ispack ;
	public bool iswaiting;
	public string facebookid=string.Empty;
	public string variationname=string.Empty;
	public string playercard=string.Empty;
	public string alternatecard=string.Empty;
	public bool isdealer;
	public int totalplayers;
	public bool isseen;
	public bool issideshow;
	public int gameplaying;
	public bool isLeave;
	public int hammer;
	public int shoes;
}
