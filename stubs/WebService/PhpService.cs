// Stand-in for the classic table's PHP web service (registration.php, room.php, cleardata.php)
// that WebServiceData posts to; users, rooms and private table numbers kept in PhpService.json in
// STANDIN_SERVER_DIR (LocalServer.DataDir), read when first used and written on each change.
// Every answer is computed from the request's fields and the stored state. LocalServer routes here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace StandIn
{
    public static class PhpService
    {
        // The classic table never says what a new account holds; these are this stand-in's plain choice:
        // 1 lakh chips (enough for room types 1 and 2, short for the higher tables), 5 hammers, 5 boots (shoes).
        public const long DefaultChips = 100000;
        public const int DefaultHammer = 5;
        public const int DefaultSho = 5;

        class User
        {
            public int userID;
            public string facebookID = "", login_type = "", device_token = "", username = "";
            public int room_id, status;
            public long userChips = DefaultChips;
            public int hammer_points = DefaultHammer, sho_points = DefaultSho;
        }

        class Room
        {
            public int room_id, joined_players, max_players, table_id;
            public string name = "";
        }

        // What the file keeps.
        class Data
        {
            public List<User> users = new List<User>();
            public List<Room> rooms = new List<Room>();
            public Dictionary<string, int> pins = new Dictionary<string, int>();   // private table number -> its table type
            public int nextUserId = 1, nextRoomId = 1;
        }

        // Plain UTF-8 text (names stay readable), as a PHP json_encode with JSON_UNESCAPED_UNICODE gives.
        static readonly JsonSerializerOptions Json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping, IncludeFields = true };
        static readonly object gate = new object();
        static Data data;

        static string FilePath => Path.Combine(LocalServer.DataDir, "PhpService.json");
        static Data D => data ??= File.Exists(FilePath) ? JsonSerializer.Deserialize<Data>(File.ReadAllText(FilePath), Json) : new Data();
        static List<User> users => D.users;
        static List<Room> rooms => D.rooms;
        static Dictionary<string, int> pins => D.pins;

        /// Forgets every user, room and private table number, and empties the file.
        public static void Reset()
        {
            lock (gate)
            {
                data = null;
                File.Delete(FilePath);
            }
        }

        // The next use reads the file again (a new start of the program).
        internal static void Forget()
        {
            lock (gate) data = null;
        }

        /// script: "registration.php", "room.php" or "cleardata.php"; fields: query and form merged.
        public static (string contentType, string body) Handle(string script, IDictionary<string, string> f)
        {
            string action = Field(f, "action");
            lock (gate)
            {
                object answer;
                switch (script + ":" + action)
                {
                    case "registration.php:register": answer = Register(f); break;
                    case "registration.php:User_detail": answer = UserDetail(f); break;
                    case "registration.php:Update_chips": answer = UpdateChips(f); break;
                    case "registration.php:Room_user_detail":
                        answer = new { result = users.Where(u => u.room_id == Int(f, "room_id")).Select(Show).ToList() };
                        break;
                    case "registration.php:Update_room": answer = UpdateRoom(f); break;
                    case "registration.php:Username": answer = Rename(f); break;
                    case "registration.php:Update_user": answer = UpdateUser(f); break;
                    case "registration.php:room_one": answer = RoomOne(f); break;
                    case "registration.php:switchtable": answer = SwitchTable(f); break;
                    case "registration.php:add_pin": answer = AddPin(f); break;
                    case "registration.php:check_pin":
                        // WebServiceData reads this answer as a bare number (int.Parse(www.text)) into
                        // privateTableCode: the table type the pin was added with, 0 when no such pin.
                        return ("text/plain; charset=utf-8", pins.TryGetValue(Field(f, "pin"), out int roomType) ? roomType.ToString() : "0");
                    case "registration.php:remove_pin":
                        answer = new { success = pins.Remove(Field(f, "pin")) ? 1 : 0, pin = Field(f, "pin"), pins = pins.Count };
                        break;
                    case "room.php:Room_data":
                        Room room = rooms.FirstOrDefault(r => r.room_id == Int(f, "room_id"));
                        answer = room == null ? Error("no room " + Field(f, "room_id")) : new { result = new[] { Show(room) } };
                        break;
                    case "room.php:add_room": answer = AddRoom(f); break;
                    case "cleardata.php:room_update": answer = ClearRooms(); break;
                    default: answer = Error("unknown action '" + action + "' for " + script); break;
                }
                File.WriteAllText(FilePath, JsonSerializer.Serialize(D, Json));
                return ("application/json; charset=utf-8", JsonSerializer.Serialize(answer, Json));
            }
        }

        // register: facebookID, login_type, device_token, username. A guest is known by device_token,
        // a Facebook user (empty device_token) by facebookID. success 1 = new account, 0 = already there.
        static object Register(IDictionary<string, string> f)
        {
            string key = Field(f, "device_token") != "" ? Field(f, "device_token") : Field(f, "facebookID");
            if (key == "") return new { success = 0, error = "device_token or facebookID required" };
            User u = Find(key);
            if (u != null) return new { success = 0, message = "already registered", userID = u.userID };
            u = new User
            {
                userID = D.nextUserId++, facebookID = Field(f, "facebookID"), login_type = Field(f, "login_type"),
                device_token = Field(f, "device_token"), username = Field(f, "username")
            };
            users.Add(u);
            return new { success = 1, message = "registered", userID = u.userID };
        }

        // User_detail: device_token (a device id or, when signed in to Facebook, the Facebook id).
        static object UserDetail(IDictionary<string, string> f)
        {
            User u = Find(Field(f, "device_token"));
            return u == null ? Error("no user for device_token '" + Field(f, "device_token") + "'") : new { result = new[] { Show(u) } };
        }

        // Update_chips: userChips, hammer_points, sho_points, device_token -> stored as sent.
        static object UpdateChips(IDictionary<string, string> f)
        {
            User u = Find(Field(f, "device_token"));
            if (u == null) return Error("no user for device_token '" + Field(f, "device_token") + "'");
            if (f.ContainsKey("userChips")) u.userChips = Long(f, "userChips");
            if (f.ContainsKey("hammer_points")) u.hammer_points = Int(f, "hammer_points");
            if (f.ContainsKey("sho_points")) u.sho_points = Int(f, "sho_points");
            return new { success = 1, result = new[] { Show(u) } };
        }

        // Update_room: room_id, joined_players, device_token, and username when the sender joins
        // (UpdateCheckRoom); without username the sender leaves (RemoveRoomPlayers_Users).
        static object UpdateRoom(IDictionary<string, string> f)
        {
            Room room = rooms.FirstOrDefault(r => r.room_id == Int(f, "room_id"));
            if (room == null) return Error("no room " + Field(f, "room_id"));
            room.joined_players = Seats(room, Int(f, "joined_players"));
            User u = Find(Field(f, "device_token"));
            if (u != null && f.ContainsKey("username")) u.room_id = room.room_id;
            else if (u != null && u.room_id == room.room_id) u.room_id = 0;
            return new { success = 1, result = new[] { Show(room) } };
        }

        // Username: username, device_token -> the sender's name.
        static object Rename(IDictionary<string, string> f)
        {
            User u = Find(Field(f, "device_token"));
            if (u == null) return Error("no user for device_token '" + Field(f, "device_token") + "'");
            u.username = Field(f, "username");
            return new { success = 1, result = new[] { Show(u) } };
        }

        // Update_user: username (the player's id), room_id, joined_players -> that player leaves the room.
        static object UpdateUser(IDictionary<string, string> f)
        {
            Room room = rooms.FirstOrDefault(r => r.room_id == Int(f, "room_id"));
            if (room != null) room.joined_players = Seats(room, Int(f, "joined_players"));
            User u = users.FirstOrDefault(x => x.userID.ToString() == Field(f, "username"));
            if (u != null && u.room_id == Int(f, "room_id")) u.room_id = 0;
            return new { success = u != null || room != null ? 1 : 0, removed = u?.userID ?? 0, room_id = Int(f, "room_id"), joined_players = room?.joined_players ?? 0 };
        }

        // room_one: status, player_name, room_id, userID (device id) -> the player's status; status 0 = not at a table.
        static object RoomOne(IDictionary<string, string> f)
        {
            User u = Find(Field(f, "userID"));
            if (u == null) return Error("no user for userID '" + Field(f, "userID") + "'");
            u.status = Int(f, "status");
            if (u.status == 0) Leave(u);
            else if (int.TryParse(Field(f, "room_id"), out int id) && rooms.Any(r => r.room_id == id)) u.room_id = id;
            return new { success = 1, status = u.status, result = new[] { Show(u) } };
        }

        // switchtable: userID (device id), room_id -> moved to another room with a free seat, if any.
        static object SwitchTable(IDictionary<string, string> f)
        {
            User u = Find(Field(f, "userID"));
            if (u == null) return Error("no user for userID '" + Field(f, "userID") + "'");
            int from = Int(f, "room_id");
            Room to = rooms.FirstOrDefault(r => r.room_id != from && r.joined_players < r.max_players);
            if (to == null) return new { success = 0, room_id = from };
            Leave(u);
            to.joined_players++;
            u.room_id = to.room_id;
            return new { success = 1, room_id = to.room_id, result = new[] { Show(to) } };
        }

        // add_pin: pin, roomType, device_token -> the private table number is taken.
        static object AddPin(IDictionary<string, string> f)
        {
            string pin = Field(f, "pin");
            if (pin == "" || pins.ContainsKey(pin)) return new { success = 0, error = pin == "" ? "pin required" : "pin " + pin + " taken" };
            pins[pin] = Int(f, "roomType");
            return new { success = 1, pin, roomType = pins[pin], pins = pins.Count };
        }

        // add_room: name, joined_players, max_players, table_id -> a new room with the next id.
        static object AddRoom(IDictionary<string, string> f)
        {
            var room = new Room
            {
                room_id = D.nextRoomId++, name = Field(f, "name"), max_players = Int(f, "max_players"), table_id = Int(f, "table_id")
            };
            room.joined_players = Seats(room, Int(f, "joined_players"));
            rooms.Add(room);
            return new { result = new[] { Show(room) } };
        }

        // cleardata.php?action=room_update (WebServiceData.DeleteAllUsers at start): every room is
        // emptied and every user taken out of its room; accounts and chips stay.
        static object ClearRooms()
        {
            foreach (Room r in rooms) r.joined_players = 0;
            int moved = users.Count(u => u.room_id != 0);
            foreach (User u in users) u.room_id = 0;
            return new { success = 1, rooms = rooms.Count, users_cleared = moved };
        }

        static void Leave(User u)
        {
            Room old = rooms.FirstOrDefault(r => r.room_id == u.room_id);
            if (old != null && old.joined_players > 0) old.joined_players--;
            u.room_id = 0;
        }

        static int Seats(Room r, int joined) => Math.Min(Math.Max(joined, 0), Math.Max(r.max_players, 0));

        static User Find(string token) =>
            token == "" ? null : users.FirstOrDefault(u => u.device_token == token || u.facebookID == token);

        static object Show(User u) => new
        {
            u.userID, u.facebookID, u.login_type, u.device_token, u.username, u.room_id,
            u.userChips, u.sho_points, u.hammer_points
        };

        static object Show(Room r) => new { r.room_id, r.name, r.joined_players, r.max_players, r.table_id };

        static object Error(string message) => new { success = 0, error = message };

        static string Field(IDictionary<string, string> f, string name) => f.TryGetValue(name, out string v) && v != null ? v.Trim() : "";
        static int Int(IDictionary<string, string> f, string name) => int.TryParse(Field(f, name), out int v) ? v : 0;
        static long Long(IDictionary<string, string> f, string name) => long.TryParse(Field(f, name), out long v) ? v : 0;
    }
}
