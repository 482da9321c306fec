// Stand-in for SimpleJSON (the Unity wiki / Bunny83 SimpleJSON library): JSON.Parse.
// Parsing is done by System.Text.Json.
using System.Text.Json;
using System.Text.Json.Nodes;

namespace SimpleJSON
{
    public static class JSON
    {
        // Empty text or text that is not JSON gives null (the library would give a node of
        // whatever it could read, or throw); the JSON literal null gives a node that == null.
        public static JSONNode Parse(string aJSON)
        {
            if (string.IsNullOrWhiteSpace(aJSON))
            {
                return null;
            }
            try
            {
                return new JSONNode(JsonNode.Parse(aJSON, null, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }));
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
