// Stand-in for the Facebook SDK for Unity (Facebook.Unity): FB. No call leaves the machine.
// - Init marks the SDK initialised and calls back at once (the SDK calls back later).
// - LogInWithReadPermissions signs in the user the setting STANDIN_FB_USER names, as "id,name"
//   (read at each login); unset or empty, the login answers cancelled.
// - API answers Graph queries on "/me" with the signed-in user's fields (id, name, first_name,
//   last_name; fields the user has not granted, such as email, are left out, as Graph does) and
//   "/me/friends" with no friends; other queries, or no user signed in, answer a Graph error.
// - ShareLink logs the link; nobody posts it, so it answers cancelled.
// - Canvas.Pay answers an error: canvas payments exist only in a Facebook canvas (web) game and
//   this is the Android build, so nothing is ever paid.
// As in the SDK, calls other than Init need Init first.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace Facebook.Unity
{
    public static class FB
    {
        private static string userId;
        private static string userName;

        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn
        {
            get { return userId != null; }
        }

        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
        {
            IsInitialized = true;
            if (onInitComplete != null)
            {
                onInitComplete();
            }
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            CheckInit();
            string setting = Environment.GetEnvironmentVariable("STANDIN_FB_USER");
            int comma = setting == null ? -1 : setting.IndexOf(',');
            Result result;
            if (comma <= 0)
            {
                result = new Result(Serialize(new Dictionary<string, object> { { "cancelled", true } }), null, true);
            }
            else
            {
                userId = setting.Substring(0, comma).Trim();
                userName = setting.Substring(comma + 1).Trim();
                // Only public_profile and user_friends are ever granted, and public_profile is
                // added even when it was not asked for. Every other requested permission lands in
                // declined_permissions, whereas with the SDK the person chooses in the login
                // dialog.
                List<string> grantedPermissions = (permissions ?? Enumerable.Empty<string>()).Where(p => p == "public_profile" || p == "user_friends").ToList();
                if (!grantedPermissions.Contains("public_profile"))
                {
                    grantedPermissions.Insert(0, "public_profile");
                }
                result = new Result(Serialize(new Dictionary<string, object>
                {
                    { "user_id", userId },
                    { "granted_permissions", grantedPermissions },
                    { "declined_permissions", (permissions ?? Enumerable.Empty<string>()).Except(grantedPermissions).ToList() }
                }), null, false);
            }
            if (callback != null)
            {
                callback(result);
            }
        }

        public static void LogOut()
        {
            CheckInit();
            userId = null;
            userName = null;
        }

        /// <summary>
        /// formData is ignored, and any method other than GET gets the Graph error. The SDK instead
        /// sends the form data to Graph with the request.
        /// </summary>
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
        {
            CheckInit();
            Result result = Graph(query, method);
            if (callback != null)
            {
                callback(result);
            }
        }

        public static void ShareLink(Uri contentURL = null, string contentTitle = "", string contentDescription = "", Uri photoURL = null,
            FacebookDelegate<IResult> callback = null)
        {
            CheckInit();
            Debug.Log("Facebook share dialog: " + contentTitle + " | " + contentDescription + " | " + contentURL);
            if (callback != null)
            {
                callback(new Result(Serialize(new Dictionary<string, object> { { "cancelled", true } }), null, true));
            }
        }

        public static class Canvas
        {
            public static void Pay(string product, string action = "purchaseitem", int quantity = 1, int? quantityMin = null, int? quantityMax = null,
                string requestId = null, string pricepointId = null, string testCurrency = null, FacebookDelegate<IResult> callback = null)
            {
                CheckInit();
                string error = "Canvas payments are only available in a Facebook canvas game";
                if (callback != null)
                {
                    callback(new Result(Serialize(new Dictionary<string, object> { { "error", error } }), error, false));
                }
            }
        }

        private static Result Graph(string query, HttpMethod method)
        {
            string path = query ?? string.Empty;
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            int mark = path.IndexOf('?');
            if (mark >= 0)
            {
                foreach (string pair in path.Substring(mark + 1).Split('&'))
                {
                    int equals = pair.IndexOf('=');
                    if (equals > 0)
                    {
                        parameters[pair.Substring(0, equals)] = Uri.UnescapeDataString(pair.Substring(equals + 1));
                    }
                }
                path = path.Substring(0, mark);
            }
            path = path.Trim('/');
            if (!IsLoggedIn)
            {
                return GraphError("An active access token must be used to query information about the current user.", "OAuthException", 2500);
            }
            if (method == HttpMethod.GET && (path == "me" || path == userId))
            {
                string fields;
                if (!parameters.TryGetValue("fields", out fields))
                {
                    fields = "id,name";
                }
                Dictionary<string, object> user = new Dictionary<string, object>();
                foreach (string field in fields.Split(',').Select(f => f.Trim()))
                {
                    string[] names = userName.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    switch (field)
                    {
                        case "id": user["id"] = userId; break;
                        case "name": user["name"] = userName; break;
                        case "first_name": user["first_name"] = names.Length > 0 ? names[0] : string.Empty; break;
                        case "last_name": user["last_name"] = names.Length > 1 ? names[names.Length - 1] : string.Empty; break;
                    }
                }
                if (!user.ContainsKey("id"))
                {
                    user["id"] = userId;
                }
                return new Result(Serialize(user), null, false);
            }
            if (method == HttpMethod.GET && path == "me/friends")
            {
                return new Result(Serialize(new Dictionary<string, object>
                {
                    { "data", new List<object>() },
                    { "summary", new Dictionary<string, object> { { "total_count", 0 } } }
                }), null, false);
            }
            return GraphError("Unsupported " + method.ToString().ToLowerInvariant() + " request.", "GraphMethodException", 100);
        }

        private static Result GraphError(string message, string type, int code)
        {
            return new Result(Serialize(new Dictionary<string, object>
            {
                { "error", new Dictionary<string, object> { { "message", message }, { "type", type }, { "code", code } } }
            }), message, false);
        }

        private static string Serialize(object value)
        {
            return JsonSerializer.Serialize(value, new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
        }

        private static void CheckInit()
        {
            if (!IsInitialized)
            {
                throw new InvalidOperationException("Facebook object is not yet loaded.  Did you call FB.Init()?");
            }
        }
    }
}
