// Stand-in for Facebook.MiniJSON (the MiniJSON parser the Facebook SDK ships): Json.Deserialize,
// over System.Text.Json. Gives Dictionary<string, object>, List<object>, long (whole numbers),
// double, string, bool or null, as MiniJSON does; text that is not JSON gives null.
using System.Collections.Generic;
using System.Text.Json;

namespace Facebook.MiniJSON
{
    public static class Json
    {
        public static object Deserialize(string json)
        {
            if (json == null)
            {
                return null;
            }
            try
            {
                // Nesting deeper than 64 levels makes JsonDocument throw, so such text gives null
                // here, while MiniJSON has no depth limit and parses it.
                using (JsonDocument document = JsonDocument.Parse(json))
                {
                    return Convert(document.RootElement);
                }
            }
            catch (JsonException)
            {
                return null;
            }
        }

        private static object Convert(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    Dictionary<string, object> obj = new Dictionary<string, object>();
                    foreach (JsonProperty property in element.EnumerateObject())
                    {
                        obj[property.Name] = Convert(property.Value);
                    }
                    return obj;
                case JsonValueKind.Array:
                    List<object> list = new List<object>();
                    foreach (JsonElement item in element.EnumerateArray())
                    {
                        list.Add(Convert(item));
                    }
                    return list;
                case JsonValueKind.String:
                    return element.GetString();
                case JsonValueKind.Number:
                    long whole;
                    return element.TryGetInt64(out whole) ? (object)whole : element.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }
    }
}
