// Stand-in only (no Player.IO counterpart): the process-wide state of the Player.IO stand-in (BigDB
// tables, rooms, connections) and the host's handle on it. Only start/ and tests call the public
// members here. The BigDB tables are kept in BigDB.json in STANDIN_SERVER_DIR (LocalServer.DataDir),
// read when first used and written when an object is created or saved; the rest is in memory.
//
// Callbacks: the real SDK answers later, on its own thread or a later frame. The stand-in calls
// every callback at once, inside the call that asked. As the SDK does, an exception thrown by a
// callback is caught and logged (Debug.LogError) instead of reaching the caller; an error with no
// error callback is logged too.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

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

        // A stored object in the file: each value as "Type:text", so it reads back as the same type.
        private class SavedObject
        {
            public int Version { get; set; }
            public Dictionary<string, string> Properties { get; set; }
        }

        private static Dictionary<string, Dictionary<string, StoredObject>> tables;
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

        // Forgets every table (and empties the file), index definition, room, connection and endpoint.
        // Connections are dropped without raising OnDisconnect.
        public static void Reset()
        {
            tables = null;
            File.Delete(FilePath);
            indexes.Clear();
            Rooms.Clear();
            Connections.Clear();
            Endpoints.Clear();
            roomCounter = 0;
        }

        // The next use of the tables reads the file again (a new start of the program).
        internal static void Forget()
        {
            tables = null;
        }

        private static string FilePath
        {
            get { return Path.Combine(StandIn.LocalServer.DataDir, "BigDB.json"); }
        }

        internal static Dictionary<string, StoredObject> Table(string table)
        {
            if (tables == null)
            {
                tables = File.Exists(FilePath) ? Read() : new Dictionary<string, Dictionary<string, StoredObject>>();
            }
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
                Write();
            }
            return stored;
        }

        private static Dictionary<string, Dictionary<string, StoredObject>> Read()
        {
            return JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, SavedObject>>>(File.ReadAllText(FilePath)).ToDictionary(t => t.Key,
                t => t.Value.ToDictionary(r => r.Key,
                    r => new StoredObject { Version = r.Value.Version, Properties = r.Value.Properties.ToDictionary(p => p.Key, p => Value(p.Value)) }));
        }

        internal static void Write()
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(tables.ToDictionary(t => t.Key, t => t.Value.ToDictionary(r => r.Key,
                r => new SavedObject { Version = r.Value.Version, Properties = r.Value.Properties.ToDictionary(p => p.Key, p => Text(p.Value)) }))));
        }

        // DatabaseObject.Set stores only string, int, double, bool and DateTime.
        private static string Text(object value)
        {
            return value.GetType().Name + ":" + (value is DateTime ? ((DateTime)value).ToString("o") : Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        private static object Value(string text)
        {
            int colon = text.IndexOf(':');
            string type = text.Substring(0, colon), value = text.Substring(colon + 1);
            switch (type)
            {
                case "Int32": return int.Parse(value, CultureInfo.InvariantCulture);
                case "Double": return double.Parse(value, CultureInfo.InvariantCulture);
                case "Boolean": return bool.Parse(value);
                case "DateTime": return DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                default: return value;
            }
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
