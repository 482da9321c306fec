// Stands in for the Unity engine: WWW and WWWForm over HttpClient. Every request goes to the
// server the STANDIN_HTTP_BASE setting names (scheme, host and port replaced; path, query and form
// kept). Without the setting nothing is sent: the request fails as unreachable.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
    }

    public class WWW
    {
        static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(30) };
        static readonly List<Task> pending = new List<Task>();
        readonly Task task;
        byte[] body;
        string failure;
        Texture2D tex;

        public WWW(string url) : this(url, null) { }
        public WWW(string url, WWWForm form)
        {
            var baseUrl = Environment.GetEnvironmentVariable("STANDIN_HTTP_BASE");
            if (string.IsNullOrEmpty(baseUrl)) { failure = "Cannot connect to destination host (the network is not reachable in the stand-in)"; return; }
            task = Send(Redirect(url, baseUrl), form);
            lock (pending) pending.Add(task);
        }

        static string Redirect(string url, string baseUrl)
        {
            int scheme = url.IndexOf("://", StringComparison.Ordinal);
            int pathAt = scheme < 0 ? 0 : url.IndexOfAny(new[] { '/', '?' }, scheme + 3);
            return baseUrl.TrimEnd('/') + (pathAt < 0 ? "/" : (url[pathAt] == '?' ? "/" : "") + url.Substring(pathAt));
        }

        async Task Send(string target, WWWForm form)
        {
            try
            {
                using (var response = form == null ? await client.GetAsync(target)
                                                   : await client.PostAsync(target, new FormUrlEncodedContent(form.fields)))
                {
                    var bytes = await response.Content.ReadAsByteArrayAsync();
                    if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
                    body = bytes;
                }
            }
            catch (Exception e) { failure = e.Message; }
        }

        // Called by each frame: the requests out are answered first (the local server answers at
        // once), so a run gives the same result however busy the machine is.
        internal static void WaitForAll()
        {
            Task[] waiting;
            lock (pending) { pending.RemoveAll(t => t.IsCompleted); if (pending.Count == 0) return; waiting = pending.ToArray(); }
            Task.WaitAll(waiting, 30000);
        }

        public bool isDone { get { return task == null || task.IsCompleted; } }
        public string error { get { return isDone ? failure : null; } }
        public byte[] bytes { get { return isDone && body != null ? body : new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        public string data { get { return text; } }
        public Texture2D texture { get { return tex ?? (isDone ? tex = Texture2D.FromBytes(bytes) : Texture2D.FromBytes(null)); } }
    }
}
