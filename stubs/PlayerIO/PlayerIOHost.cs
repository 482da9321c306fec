// Stand-in only (no Player.IO counterpart): the process-wide state of the Player.IO stand-in (BigDB
// tables, rooms, connections) and the host's handle on it. Only start/ and tests call the public
// members here.
//
// Callbacks: the real SDK answers later, on its own thread or a later frame. The stand-in calls
// every callback at once, inside the call that asked. As the SDK does, an exception thrown by a
// callback is caught and logged (Debug.LogError) instead of reaching the caller; an error with no
// error callback is logged too.
using System;
using System.Collections.Generic;
using System.Linq;

namespace PlayerIOClient
{
    public static class PlayerIOHost
    {
        internal class IndexDefinition
        {
            public string Property;
            public bool Descending;
            public bool Explicit;
        }

        private static readonly Dictionary<string, Dictionary<string, StoredObject>> tables = new Dictionary<string, Dictionary<string, StoredObject>>();
        private static readonly Dictionary<string, IndexDefinition> indexes = new Dictionary<string, IndexDefinition>();
        private static int roomCounter;

        internal static readonly List<Room> Rooms = new List<Room>();
        // Every push endpoint registered: "user/type/identifier" -> enabled.
        public static Dictionary<string, bool> Endpoints { get; } = new Dictionary<string, bool>();

        // Every connection made since the last Reset, newest last.
        public static List<Connection> Connections { get; } = new List<Connection>();

        // The BigDB every client uses: the host reads and writes tables through it.
        public static BigDB BigDB { get; } = new BigDB();

        // Index `index` of `table` orders rows by `property` (the Player.IO admin panel's part).
        public static void DefineIndex(string table, string index, string property, bool descending = false)
        {
            indexes[table + "/" + index] = new IndexDefinition { Property = property, Descending = descending, Explicit = true };
        }

        // Forgets every table, index definition, room, connection and endpoint. Connections are
        // dropped without raising OnDisconnect.
        public static void Reset()
        {
            tables.Clear();
            indexes.Clear();
            Rooms.Clear();
            Connections.Clear();
            Endpoints.Clear();
            roomCounter = 0;
        }

        internal static Dictionary<string, StoredObject> Table(string table)
        {
            Dictionary<string, StoredObject> rows;
            if (!tables.TryGetValue(table, out rows))
            {
                rows = new Dictionary<string, StoredObject>();
                tables[table] = rows;
            }
            return rows;
        }

        internal static StoredObject Stored(string table, string key, bool create)
        {
            Dictionary<string, StoredObject> rows = Table(table);
            StoredObject stored;
            if (!rows.TryGetValue(key, out stored) && create)
            {
                stored = new StoredObject();
                rows[key] = stored;
            }
            return stored;
        }

        internal static IndexDefinition FindIndex(string table, string index)
        {
            IndexDefinition definition;
            return indexes.TryGetValue(table + "/" + index, out definition) ? definition : new IndexDefinition { Property = index };
        }

        internal static Room FindRoom(string roomId)
        {
            return Rooms.FirstOrDefault(r => r.Id == roomId);
        }

        internal static PlayerIOError CreateRoom(string roomId, string roomType, bool visible, Dictionary<string, string> roomData, out Room room)
        {
            room = null;
            if (roomId == null)
            {
                do
                {
                    roomCounter++;
                    roomId = "room" + roomCounter;
                }
                while (FindRoom(roomId) != null);
            }
            else if (FindRoom(roomId) != null)
            {
                return new PlayerIOError(ErrorCode.RoomAlreadyExists, "A room with id " + roomId + " exists");
            }
            room = new Room { Id = roomId, RoomType = roomType, Visible = visible };
            if (roomData != null)
            {
                room.RoomData = new Dictionary<string, string>(roomData);
            }
            Rooms.Add(room);
            return null;
        }

        internal static Connection Join(Room room)
        {
            Connection connection = new Connection(room);
            room.Connections.Add(connection);
            Connections.Add(connection);
            return connection;
        }

        // A room closes when its last connection leaves.
        internal static void Leave(Connection connection)
        {
            Room room = connection.Room;
            room.Connections.Remove(connection);
            if (room.Connections.Count == 0)
            {
                Rooms.Remove(room);
            }
        }

        internal static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                UnityEngine.EngineHost.LogException(e, "a Player.IO callback");
            }
        }

        internal static void Call(Callback callback)
        {
            if (callback != null)
            {
                Run(() => callback());
            }
        }

        internal static void Call<T>(Callback<T> callback, T value)
        {
            if (callback != null)
            {
                Run(() => callback(value));
            }
        }

        internal static void Fail(Callback<PlayerIOError> errorCallback, PlayerIOError error)
        {
            if (errorCallback != null)
            {
                Call(errorCallback, error);
            }
            else
            {
                Log("Unhandled Player.IO error: " + error);
            }
        }

        private static void Log(string text)
        {
            UnityEngine.Debug.LogError(text);
        }
    }
}
