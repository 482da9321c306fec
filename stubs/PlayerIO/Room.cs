// Stand-in for the Player.IO service's rooms (server side of PlayerIOClient.Multiplayer):
// a room the stand-in keeps, with its type, listing flag, room data and live connections.
using System.Collections.Generic;

namespace PlayerIOClient
{
    internal class Room
    {
        public string Id;
        public string RoomType;
        public bool Visible;
        public Dictionary<string, string> RoomData = new Dictionary<string, string>();
        public List<Connection> Connections = new List<Connection>();
    }
}
