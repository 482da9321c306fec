// Stand-in for the Player.IO client SDK (PlayerIOClient): a message of a type and typed values,
// the unit both Connection.Send and the game server's messages (Connection.Deliver) carry.
using System;
using System.Collections.Generic;

namespace PlayerIOClient
{
    public class Message
    {
        private readonly List<object> values = new List<object>();

        private Message(string type)
        {
            Type = type;
        }

        public string Type { get; private set; }

        // As in the SDK, a value must be a string, int, uint, long, ulong, float, double, bool
        // or byte[]; anything else (null, decimal, ...) throws.
        public static Message Create(string type, params object[] parameters)
        {
            Message message = new Message(type);
            if (parameters != null)
            {
                foreach (object value in parameters)
                {
                    if (!(value is string || value is int || value is uint || value is long || value is ulong
                        || value is float || value is double || value is bool || value is byte[]))
                    {
                        throw new ArgumentException("Player.IO messages cannot carry a value of type "
                            + (value == null ? "null" : value.GetType().Name) + " (message " + type + ")");
                    }
                    message.values.Add(value);
                }
            }
            return message;
        }

        public string GetString(uint index)
        {
            return (string)Get(index, typeof(string));
        }

        public int GetInt(uint index)
        {
            return (int)Get(index, typeof(int));
        }

        public bool GetBoolean(uint index)
        {
            return (bool)Get(index, typeof(bool));
        }

        // Widening only, as C# would: an int, uint, long or float value reads as a double.
        public double GetDouble(uint index)
        {
            object value = Get(index, null);
            if (value is double || value is float || value is int || value is uint || value is long)
            {
                return Convert.ToDouble(value);
            }
            throw WrongType(index, "double");
        }

        private object Get(uint index, Type type)
        {
            if (index >= values.Count)
            {
                throw new PlayerIOError(ErrorCode.GeneralError, "Message " + Type + " has no value at index " + index);
            }
            object value = values[(int)index];
            if (type != null && value.GetType() != type)
            {
                throw WrongType(index, type.Name);
            }
            return value;
        }

        private PlayerIOError WrongType(uint index, string wanted)
        {
            return new PlayerIOError(ErrorCode.GeneralError, "Message " + Type + " value " + index + " is a "
                + values[(int)index].GetType().Name + ", not a " + wanted);
        }

        public override string ToString()
        {
            List<string> parts = new List<string>();
            foreach (object value in values)
            {
                parts.Add(value is string ? "\"" + value + "\"" : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
            }
            return "msg[" + Type + "](" + string.Join(", ", parts) + ")";
        }
    }
}
