// Stand-in for the Player.IO client SDK (PlayerIOClient): one row of Multiplayer.ListRooms.
using System.Collections.Generic;

namespace PlayerIOClient
{
    public class RoomInfo
    {
        internal RoomInfo(Room room)
        {
            Id = room.Id;
            RoomData = new Dictionary<string, string>(room.RoomData);
            OnlineUsers = room.Connections.Count;
        }

        public string Id { get; private set; }
        public Dictionary<string, string> RoomData { get; private set; }
        public int OnlineUsers { get; private set; }
    }
}
