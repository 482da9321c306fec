// Stand-in for the JSONObject library (the Unity asset "JSONObject"): a JSON value tree
// (null, string, number, bool, object with ordered keys, array). Parsing is done by
// System.Text.Json; text that is not JSON gives a NULL object, as the library's parser does.
using System.Collections.Generic;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

public class JSONObject
{
    public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

    internal Type type = Type.NULL;
    internal List<JSONObject> list;
    internal List<string> keys;
    internal bool b;
    private string number;
    private static readonly JsonSerializerOptions quoting = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    // The text of a STRING value (null for the other types).
    public string str;

    public JSONObject()
    {
    }

    public JSONObject(Type t)
    {
        type = t;
        if (t == Type.ARRAY || t == Type.OBJECT)
        {
            list = new List<JSONObject>();
        }
        if (t == Type.OBJECT)
        {
            keys = new List<string>();
        }
    }

    public JSONObject(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return;
        }
        try
        {
            using (JsonDocument document = JsonDocument.Parse(str, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }))
            {
                Read(document.RootElement);
            }
        }
        catch (JsonException)
        {
            type = Type.NULL;
        }
    }

    private JSONObject(JsonElement element)
    {
        Read(element);
    }

    private void Read(JsonElement element)
    {
        switch (element.ValueKind)
        {
            case JsonValueKind.Object:
                type = Type.OBJECT;
                list = new List<JSONObject>();
                keys = new List<string>();
                foreach (JsonProperty property in element.EnumerateObject())
                {
                    keys.Add(property.Name);
                    list.Add(new JSONObject(property.Value));
                }
                break;
            case JsonValueKind.Array:
                type = Type.ARRAY;
                list = new List<JSONObject>();
                foreach (JsonElement item in element.EnumerateArray())
                {
                    list.Add(new JSONObject(item));
                }
                break;
            case JsonValueKind.String:
                type = Type.STRING;
                str = element.GetString();
                break;
            case JsonValueKind.Number:
                type = Type.NUMBER;
                // The number's text is kept as written and printed back unchanged, so 1.50 stays
                // 1.50; the library stores a float and prints its formatted value, so it gives
                // 1.5.
                number = element.GetRawText();
                break;
            case JsonValueKind.True:
            case JsonValueKind.False:
                type = Type.BOOL;
                b = element.GetBoolean();
                break;
            default:
                type = Type.NULL;
                break;
        }
    }

    // Elements of an array or object; -1 for other types, as in the library.
    public int Count
    {
        get { return list == null ? -1 : list.Count; }
    }

    public JSONObject this[int index]
    {
        get { return list != null && index >= 0 && index < list.Count ? list[index] : null; }
    }

    // The value of field `name` of an object, or null.
    public JSONObject GetField(string name)
    {
        if (type == Type.OBJECT)
        {
            int index = keys.IndexOf(name);
            if (index >= 0)
            {
                return list[index];
            }
        }
        return null;
    }

    // Adds field name:"val"; a NULL or ARRAY object becomes an OBJECT first (array elements
    // keep their positions as keys "0", "1", ...), as in the library.
    public void AddField(string name, string val)
    {
        if (type != Type.OBJECT)
        {
            keys = new List<string>();
            if (type == Type.ARRAY)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    keys.Add(i.ToString());
                }
            }
            else
            {
                list = new List<JSONObject>();
            }
            type = Type.OBJECT;
        }
        keys.Add(name);
        list.Add(val == null ? new JSONObject() : new JSONObject(Type.STRING) { str = val });
    }

    // Appends an element; a non-array object becomes an ARRAY first, as in the library.
    public void Add(JSONObject obj)
    {
        if (type != Type.ARRAY)
        {
            type = Type.ARRAY;
            if (list == null)
            {
                list = new List<JSONObject>();
            }
        }
        list.Add(obj);
    }

    public string Print(bool pretty)
    {
        StringBuilder builder = new StringBuilder();
        Print(builder, pretty, 0);
        return builder.ToString();
    }

    public override string ToString()
    {
        return Print(false);
    }

    private void Print(StringBuilder builder, bool pretty, int depth)
    {
        switch (type)
        {
            case Type.STRING:
                // str holds the unescaped text, so here it is quoted and escaped again (a quote
                // inside becomes \"); the library writes str between quotes as it is.
                builder.Append(JsonSerializer.Serialize(str, quoting));
                break;
            case Type.NUMBER:
                builder.Append(number);
                break;
            case Type.BOOL:
                builder.Append(b ? "true" : "false");
                break;
            case Type.OBJECT:
            case Type.ARRAY:
                bool isObject = type == Type.OBJECT;
                builder.Append(isObject ? '{' : '[');
                for (int i = 0; i < list.Count; i++)
                {
                    if (i > 0)
                    {
                        builder.Append(',');
                    }
                    if (pretty)
                    {
                        builder.Append('\n').Append('\t', depth + 1);
                    }
                    if (isObject)
                    {
                        builder.Append(JsonSerializer.Serialize(keys[i], quoting)).Append(pretty ? " : " : ":");
                    }
                    if (list[i] == null)
                    {
                        builder.Append("null");
                    }
                    else
                    {
                        list[i].Print(builder, pretty, depth + 1);
                    }
                }
                if (pretty && list.Count > 0)
                {
                    builder.Append('\n').Append('\t', depth);
                }
                builder.Append(isObject ? '}' : ']');
                break;
            default:
                builder.Append("null");
                break;
        }
    }
}
