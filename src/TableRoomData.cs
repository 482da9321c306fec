using System;

/// <summary>
/// A game room found by ListRooms: its id, the players in it and its maxplayers room data.
/// </summary>
[Serializable]
public class TableRoomData
{
	public string roomid;
	public int onlineplayers;
	public int maxplayers;
}
