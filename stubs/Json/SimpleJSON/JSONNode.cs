// Stand-in for SimpleJSON (the Unity wiki / Bunny83 SimpleJSON library): a parsed JSON value.
// As in the library, reading a key that is not there gives a node that == null, and the JSON
// value null also == null; ToString() gives the value as compact JSON (a string value quoted).
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace SimpleJSON
{
    public class JSONNode
    {
        private static readonly JsonSerializerOptions writing = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        private readonly JsonNode node;

        internal JSONNode(JsonNode node)
        {
            this.node = node;
        }

        public JSONNode this[string aKey]
        {
            get
            {
                JsonObject obj = node as JsonObject;
                JsonNode value;
                return new JSONNode(obj != null && obj.TryGetPropertyValue(aKey, out value) ? value : null);
            }
        }

        public override string ToString()
        {
            return node == null ? "null" : node.ToJsonString(writing);
        }

        public static bool operator ==(JSONNode a, object b)
        {
            bool aIsNull = ReferenceEquals(a, null) || a.node == null;
            JSONNode other = b as JSONNode;
            bool bIsNull = b == null || (other != null && other.node == null);
            if (aIsNull || bIsNull)
            {
                return aIsNull && bIsNull;
            }
            return other != null && ReferenceEquals(a.node, other.node);
        }

        public static bool operator !=(JSONNode a, object b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return this == obj;
        }

        public override int GetHashCode()
        {
            return node == null ? 0 : node.GetHashCode();
        }
    }
}
