// Stand-in for the game's outside HTTP hosts: the classic table's PHP web service
// (*/registration.php, */cleardata.php, */room.php -> PhpService) and Player.IO's file store
// GameFS (any other path whose last segment is a file in the output Resources folder).
// An HttpListener on 127.0.0.1 at a free port; the engine stand-in's WWW sends every request here
// through STANDIN_HTTP_BASE. Nothing leaves this machine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace StandIn
{
    public static class LocalServer
    {
        static readonly object gate = new object();
        static HttpListener listener;
        static string baseUrl;
        static readonly Dictionary<string, int> failures = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        static readonly List<string> requests = new List<string>();

        /// The folder where PhpService and BigDB keep their data between starts: STANDIN_SERVER_DIR, else one
        /// folder in the temp directory that every device of this machine meets. Made when missing.
        internal static string DataDir
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("STANDIN_SERVER_DIR");
                return Directory.CreateDirectory(string.IsNullOrEmpty(dir) ? Path.Combine(Path.GetTempPath(), "standin-server") : dir).FullName;
            }
        }

        /// Starts the server once (later calls return the same URL) and sets STANDIN_HTTP_BASE in-process.
        public static string Start()
        {
            lock (gate)
            {
                if (listener != null) return baseUrl;
                for (int attempt = 0; ; attempt++)
                {
                    var probe = new TcpListener(IPAddress.Loopback, 0);
                    probe.Start();
                    int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                    probe.Stop();
                    var l = new HttpListener();
                    l.Prefixes.Add("http://127.0.0.1:" + port + "/");
                    try { l.Start(); }
                    catch (HttpListenerException) when (attempt < 20) { l.Close(); continue; }
                    listener = l;
                    baseUrl = "http://127.0.0.1:" + port;
                    break;
                }
                Environment.SetEnvironmentVariable("STANDIN_HTTP_BASE", baseUrl);
                var running = listener;
                Task.Run(() => Loop(running));
                return baseUrl;
            }
        }

        /// Stops listening. STANDIN_HTTP_BASE stays set, so later requests fail on 127.0.0.1 rather than go out.
        public static void Stop()
        {
            lock (gate)
            {
                if (listener == null) return;
                try { listener.Close(); } catch (ObjectDisposedException) { }
                listener = null;
                baseUrl = null;
            }
        }

        /// Host hook: the next `times` requests whose path ends with pathSuffix answer 500.
        public static void FailNext(string pathSuffix, int times)
        {
            lock (gate) failures[pathSuffix] = times;
        }

        /// Host view: every request served so far, as "METHOD /path STATUS".
        public static string[] Requests { get { lock (gate) return requests.ToArray(); } }

        static async Task Loop(HttpListener l)
        {
            while (l.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await l.GetContextAsync(); }
                catch (Exception) { return; } // closed by Stop
                _ = Task.Run(() => Serve(ctx));
            }
        }

        static void Serve(HttpListenerContext ctx)
        {
            int status = 404;
            string type = "text/plain; charset=utf-8";
            byte[] body = Encoding.UTF8.GetBytes("Not Found");
            string path = ctx.Request.Url.AbsolutePath;
            try
            {
                string last = Uri.UnescapeDataString(path.Substring(path.LastIndexOf('/') + 1));
                if (TakeFailure(path))
                {
                    status = 500;
                    body = Encoding.UTF8.GetBytes("Internal Server Error");
                }
                else if (last.Equals("registration.php", StringComparison.OrdinalIgnoreCase)
                    || last.Equals("cleardata.php", StringComparison.OrdinalIgnoreCase)
                    || last.Equals("room.php", StringComparison.OrdinalIgnoreCase))
                {
                    var answer = PhpService.Handle(last.ToLowerInvariant(), ReadFields(ctx.Request));
                    status = 200;
                    type = answer.contentType;
                    body = Encoding.UTF8.GetBytes(answer.body);
                }
                else if (last.Length > 0 && last != "." && last != ".." && last.IndexOfAny(new[] { '/', '\\' }) < 0)
                {
                    string file = Path.Combine(AppContext.BaseDirectory, "Resources", last);
                    if (File.Exists(file))
                    {
                        status = 200;
                        type = last.EndsWith(".txt", StringComparison.OrdinalIgnoreCase) ? "text/plain; charset=utf-8"
                            : last.EndsWith(".json", StringComparison.OrdinalIgnoreCase) ? "application/json; charset=utf-8"
                            : "application/octet-stream";
                        body = File.ReadAllBytes(file);
                    }
                }
            }
            catch (Exception e)
            {
                status = 500;
                body = Encoding.UTF8.GetBytes(e.Message);
            }
            lock (gate) requests.Add(ctx.Request.HttpMethod + " " + path + " " + status);
            try
            {
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = type;
                ctx.Response.ContentLength64 = body.Length;
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
            catch (Exception) { } // client went away
        }

        static bool TakeFailure(string path)
        {
            lock (gate)
            {
                string key = failures.Keys.FirstOrDefault(k => failures[k] > 0 && path.EndsWith(k, StringComparison.OrdinalIgnoreCase));
                if (key == null) return false;
                failures[key]--;
                return true;
            }
        }

        /// Query fields, then the body's fields (application/x-www-form-urlencoded, as WWW posts a form).
        static Dictionary<string, string> ReadFields(HttpListenerRequest req)
        {
            var fields = new Dictionary<string, string>();
            ParseUrlEncoded(req.Url.Query.TrimStart('?'), fields);
            if (!req.HasEntityBody) return fields;
            string text;
            using (var reader = new StreamReader(req.InputStream, Encoding.UTF8)) text = reader.ReadToEnd();
            ParseUrlEncoded(text, fields);
            return fields;
        }

        static void ParseUrlEncoded(string text, Dictionary<string, string> fields)
        {
            foreach (string pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                string key = eq < 0 ? pair : pair.Substring(0, eq);
                string value = eq < 0 ? "" : pair.Substring(eq + 1);
                fields[WebUtility.UrlDecode(key)] = WebUtility.UrlDecode(value);
            }
        }
    }
}
