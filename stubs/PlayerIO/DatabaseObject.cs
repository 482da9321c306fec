// Stand-in for the Player.IO client SDK (PlayerIOClient): a BigDB object. A loaded object is a
// copy of the stored one; Save writes the properties changed since loading back to the store.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace PlayerIOClient
{
    public class DatabaseObject : IEnumerable<KeyValuePair<string, object>>
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        private readonly HashSet<string> changed = new HashSet<string>();
        private readonly string table;
        private int version;

        // An object not bound to a table (as in the SDK, such an object cannot be saved).
        public DatabaseObject()
        {
        }

        internal DatabaseObject(string table, string key, StoredObject stored)
        {
            this.table = table;
            Key = key;
            version = stored.Version;
            foreach (KeyValuePair<string, object> p in stored.Properties)
            {
                properties[p.Key] = p.Value;
            }
        }

        public string Key { get; private set; }

        public int Count
        {
            get { return properties.Count; }
        }

        public bool Contains(string propertyExpression)
        {
            return properties.ContainsKey(propertyExpression);
        }

        // Setting a null string removes the property, as BigDB stores no nulls.
        public DatabaseObject Set(string propertyExpression, string value) { return SetValue(propertyExpression, value); }
        public DatabaseObject Set(string propertyExpression, int value) { return SetValue(propertyExpression, value); }
        public DatabaseObject Set(string propertyExpression, double value) { return SetValue(propertyExpression, value); }
        public DatabaseObject Set(string propertyExpression, bool value) { return SetValue(propertyExpression, value); }
        public DatabaseObject Set(string propertyExpression, DateTime value) { return SetValue(propertyExpression, value); }

        private DatabaseObject SetValue(string propertyExpression, object value)
        {
            if (value == null)
            {
                properties.Remove(propertyExpression);
            }
            else
            {
                properties[propertyExpression] = value;
            }
            changed.Add(propertyExpression);
            return this;
        }

        // Getters throw (PlayerIOError) for a missing property or a value of another type; the
        // two-argument forms give the default for a missing property. Numbers widen as C#
        // would (an int reads as a double), never narrow.
        public string GetString(string propertyExpression) { return (string)Get(propertyExpression, typeof(string)); }
        public string GetString(string propertyExpression, string defaultValue)
        {
            return Contains(propertyExpression) ? GetString(propertyExpression) : defaultValue;
        }

        public int GetInt(string propertyExpression) { return (int)Get(propertyExpression, typeof(int)); }
        public int GetInt(string propertyExpression, int defaultValue)
        {
            return Contains(propertyExpression) ? GetInt(propertyExpression) : defaultValue;
        }

        public bool GetBool(string propertyExpression) { return (bool)Get(propertyExpression, typeof(bool)); }

        public DateTime GetDateTime(string propertyExpression) { return (DateTime)Get(propertyExpression, typeof(DateTime)); }

        public double GetDouble(string propertyExpression)
        {
            // Set stores no other numbers than int and double.
            object value = Get(propertyExpression, null);
            if (value is double || value is int)
            {
                return Convert.ToDouble(value);
            }
            throw WrongType(propertyExpression, "double");
        }

        private object Get(string propertyExpression, Type type)
        {
            object value;
            if (!properties.TryGetValue(propertyExpression, out value))
            {
                throw new PlayerIOError(ErrorCode.GeneralError, "Property does not exist: " + propertyExpression);
            }
            if (type != null && value.GetType() != type)
            {
                throw WrongType(propertyExpression, type.Name);
            }
            return value;
        }

        private PlayerIOError WrongType(string propertyExpression, string wanted)
        {
            return new PlayerIOError(ErrorCode.GeneralError, "Property " + propertyExpression + " is a "
                + properties[propertyExpression].GetType().Name + ", not a " + wanted);
        }

        public void Save()
        {
            Save(false, null, null);
        }

        // Writes the changed properties to the stored object. With useOptimisticLock the save
        // fails with StaleVersion when the stored object was saved since this copy was loaded.
        public void Save(bool useOptimisticLock, Callback successCallback, Callback<PlayerIOError> errorCallback)
        {
            if (table == null)
            {
                throw new PlayerIOError(ErrorCode.GeneralError, "Only objects loaded from BigDB can be saved");
            }
            StoredObject stored = PlayerIOHost.Stored(table, Key, true);
            if (useOptimisticLock && stored.Version != version)
            {
                PlayerIOHost.Fail(errorCallback, new PlayerIOError(ErrorCode.StaleVersion,
                    "The object " + table + "/" + Key + " was changed since it was loaded"));
                return;
            }
            foreach (string name in changed)
            {
                object value;
                if (properties.TryGetValue(name, out value))
                {
                    stored.Properties[name] = value;
                }
                else
                {
                    stored.Properties.Remove(name);
                }
            }
            changed.Clear();
            stored.Version++;
            version = stored.Version;
            PlayerIOHost.Write();
            PlayerIOHost.Call(successCallback);
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            return properties.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override string ToString()
        {
            return (Key == null ? "" : table + "/" + Key + " ") + "{" + string.Join(", ", properties.Select(p => p.Key + ":"
                + (p.Value is string ? "\"" + p.Value + "\"" : Convert.ToString(p.Value, CultureInfo.InvariantCulture)))) + "}";
        }
    }
}
