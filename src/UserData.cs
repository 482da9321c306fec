/*
 * Plain container of one user's fields, marked serializable so Unity can serialize it.
 */
using UnityEngine;

[System.Serializable]
public class UserData {
	public string username;
	public bool isconnected;
	public int seatting;
	public int waiting;
	public string cash;
	public string chips;
	public string fbid;
	public int index;
	public bool isLeave;
	public bool isDrop;
}
