// Stand-in for the Player.IO client SDK (PlayerIOClient): BigDB, a real store shared by every client
// in the process (PlayerIOHost keeps the tables, in a file in STANDIN_SERVER_DIR, so a second start
// finds them). Loads give copies of the stored objects; DatabaseObject.Save writes back.
//
// Indexes: LoadRange/LoadSingle order rows by one property. Player.IO indexes are set up in the
// game's admin panel, which the stand-in does not have, so the host names them with
// PlayerIOHost.DefineIndex(table, index, property, descending). An index nobody defined orders by
// the property whose name equals the index name, ignoring case, ascending. Rows that lack the
// property are not in the index. Equal values keep key order.
using System;
using System.Collections.Generic;
using System.Linq;

namespace PlayerIOClient
{
    public class BigDB
    {
        internal BigDB()
        {
        }

        public void LoadOrCreate(string table, string key, Callback<DatabaseObject> successCallback)
        {
            LoadOrCreate(table, key, successCallback, null);
        }

        public void LoadOrCreate(string table, string key, Callback<DatabaseObject> successCallback, Callback<PlayerIOError> errorCallback)
        {
            PlayerIOHost.Call(successCallback, new DatabaseObject(table, key, PlayerIOHost.Stored(table, key, true)));
        }

        public void Load(string table, string key, Callback<DatabaseObject> successCallback)
        {
            Load(table, key, successCallback, null);
        }

        // A key with no object gives null, as in the SDK.
        public void Load(string table, string key, Callback<DatabaseObject> successCallback, Callback<PlayerIOError> errorCallback)
        {
            StoredObject stored = PlayerIOHost.Stored(table, key, false);
            PlayerIOHost.Call(successCallback, stored == null ? null : new DatabaseObject(table, key, stored));
        }

        // Rows of the index from start to stop (both inclusive, in index order; null = open end),
        // at most limit of them. indexPath is for indexes of several properties; the stand-in's
        // indexes have one, so it must be null or empty.
        public void LoadRange(string table, string index, object[] indexPath, object start, object stop, int limit,
            Callback<DatabaseObject[]> successCallback)
        {
            if (indexPath != null && indexPath.Length > 0)
            {
                PlayerIOHost.Fail(null, new PlayerIOError(ErrorCode.GeneralError, "Index " + index + " has one property; no index path fits"));
                return;
            }
            PlayerIOHost.IndexDefinition definition = PlayerIOHost.FindIndex(table, index);
            int direction = definition.Descending ? -1 : 1;
            IEnumerable<KeyValuePair<string, object>> rows = IndexRows(table, definition);
            if (start != null)
            {
                rows = rows.Where(r => direction * CompareValues(r.Value, start) >= 0);
            }
            if (stop != null)
            {
                rows = rows.Where(r => direction * CompareValues(r.Value, stop) <= 0);
            }
            if (limit > 0)
            {
                rows = rows.Take(limit);
            }
            PlayerIOHost.Call(successCallback, rows.Select(r => Load(table, r.Key)).ToArray());
        }

        // The first object of the index whose value equals indexValue[0], or null.
        public void LoadSingle(string table, string index, object[] indexValue, Callback<DatabaseObject> successCallback)
        {
            PlayerIOHost.IndexDefinition definition = PlayerIOHost.FindIndex(table, index);
            object wanted = indexValue != null && indexValue.Length > 0 ? indexValue[0] : null;
            KeyValuePair<string, object> row = IndexRows(table, definition).FirstOrDefault(r => CompareValues(r.Value, wanted) == 0);
            PlayerIOHost.Call(successCallback, row.Key == null ? null : Load(table, row.Key));
        }

        private static DatabaseObject Load(string table, string key)
        {
            return new DatabaseObject(table, key, PlayerIOHost.Stored(table, key, false));
        }

        // (key, value of the index property) for every object that has it, in index order.
        private static IEnumerable<KeyValuePair<string, object>> IndexRows(string table, PlayerIOHost.IndexDefinition definition)
        {
            List<KeyValuePair<string, object>> rows = new List<KeyValuePair<string, object>>();
            foreach (KeyValuePair<string, StoredObject> entry in PlayerIOHost.Table(table))
            {
                foreach (KeyValuePair<string, object> property in entry.Value.Properties)
                {
                    if (definition.Explicit ? property.Key == definition.Property
                        : string.Equals(property.Key, definition.Property, StringComparison.OrdinalIgnoreCase))
                    {
                        rows.Add(new KeyValuePair<string, object>(entry.Key, property.Value));
                        break;
                    }
                }
            }
            int direction = definition.Descending ? -1 : 1;
            rows.Sort((a, b) =>
            {
                int order = direction * CompareValues(a.Value, b.Value);
                return order != 0 ? order : string.CompareOrdinal(a.Key, b.Key);
            });
            return rows;
        }

        // Values of one kind compare by value (numbers of any type as numbers, strings ordinally);
        // values of different kinds order bool < number < string < DateTime; null is lowest.
        private static int CompareValues(object a, object b)
        {
            int kindA = Kind(a), kindB = Kind(b);
            if (kindA != kindB)
            {
                return kindA.CompareTo(kindB);
            }
            switch (kindA)
            {
                case 1: return ((bool)a).CompareTo((bool)b);
                case 2: return Convert.ToDouble(a).CompareTo(Convert.ToDouble(b));
                case 3: return string.CompareOrdinal((string)a, (string)b);
                case 4: return ((DateTime)a).CompareTo((DateTime)b);
                default: return 0;
            }
        }

        private static int Kind(object value)
        {
            if (value == null) return 0;
            if (value is bool) return 1;
            if (value is int || value is uint || value is long || value is float || value is double) return 2;
            if (value is string) return 3;
            if (value is DateTime) return 4;
            return 5;
        }
    }
}
