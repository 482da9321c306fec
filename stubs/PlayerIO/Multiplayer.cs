// Stand-in for the Player.IO client SDK (PlayerIOClient): rooms. Rooms live in the process-wide
// stand-in service (PlayerIOHost) so every client sees the same rooms; a room that has had users
// closes when its last connection disconnects. No game code runs in a room.
using System.Collections.Generic;
using System.Linq;

namespace PlayerIOClient
{
    public class Multiplayer
    {
        internal Multiplayer()
        {
        }

        // Kept, not used: the stand-in has no server to point at.
        public ServerEndpoint DevelopmentServer { get; set; }

        // A null roomId makes the service pick an id. An id in use gives RoomAlreadyExists
        // (this overload has no error callback, so nothing is called then).
        public void CreateRoom(string roomId, string roomType, bool visible, Dictionary<string, string> roomData, Callback<string> successCallback)
        {
            Room room;
            PlayerIOError error = PlayerIOHost.CreateRoom(roomId, roomType, visible, roomData, out room);
            if (error != null)
            {
                PlayerIOHost.Fail(null, error);
                return;
            }
            PlayerIOHost.Call(successCallback, room.Id);
        }

        public void CreateJoinRoom(string roomId, string roomType, bool visible, Dictionary<string, string> roomData,
            Dictionary<string, string> joinData, Callback<Connection> successCallback)
        {
            CreateJoinRoom(roomId, roomType, visible, roomData, joinData, successCallback, null);
        }

        // Joins room roomId, creating it (with roomType, visible, roomData) when there is none.
        // The id "$service-room$" means the one shared service room of roomType.
        public void CreateJoinRoom(string roomId, string roomType, bool visible, Dictionary<string, string> roomData,
            Dictionary<string, string> joinData, Callback<Connection> successCallback, Callback<PlayerIOError> errorCallback)
        {
            if (string.IsNullOrEmpty(roomId))
            {
                PlayerIOHost.Fail(errorCallback, new PlayerIOError(ErrorCode.MissingRoomId, "CreateJoinRoom needs a room id"));
                return;
            }
            if (roomId == "$service-room$")
            {
                roomId = "$service-room$" + roomType;
            }
            Room room = PlayerIOHost.FindRoom(roomId);
            if (room == null)
            {
                PlayerIOHost.CreateRoom(roomId, roomType, visible, roomData, out room);
            }
            PlayerIOHost.Call(successCallback, PlayerIOHost.Join(room));
        }

        public void JoinRoom(string roomId, Dictionary<string, string> joinData, Callback<Connection> successCallback, Callback<PlayerIOError> errorCallback)
        {
            Room room = PlayerIOHost.FindRoom(roomId);
            if (room == null)
            {
                PlayerIOHost.Fail(errorCallback, new PlayerIOError(ErrorCode.UnknownRoom, "No room with id " + roomId));
                return;
            }
            PlayerIOHost.Call(successCallback, PlayerIOHost.Join(room));
        }

        // Visible rooms of roomType whose room data holds every searchCriteria pair, in the
        // order they were created, skipping resultOffset and giving at most resultLimit
        // (0 = no limit).
        public void ListRooms(string roomType, Dictionary<string, string> searchCriteria, int resultLimit, int resultOffset,
            Callback<RoomInfo[]> successCallback, Callback<PlayerIOError> errorCallback)
        {
            IEnumerable<Room> rooms = PlayerIOHost.Rooms.Where(r => r.Visible && r.RoomType == roomType
                && (searchCriteria == null || searchCriteria.All(c => r.RoomData.TryGetValue(c.Key, out string v) && v == c.Value)));
            rooms = rooms.Skip(resultOffset);
            if (resultLimit > 0)
            {
                rooms = rooms.Take(resultLimit);
            }
            PlayerIOHost.Call(successCallback, rooms.Select(r => new RoomInfo(r)).ToArray());
        }
    }
}
