// Stand-in for the game's server, written for this project (the real server is not rebuilt).
// HTTP on 127.0.0.1 with HttpListener. GET answers the list/time/notice/version/news URLs by path
// (whatever host the client names); POST /odin/card/battle/player.php answers the game requests
// (form fields game, player, password, command=[methodId, params], info) with
// [[methodId, resultCode], gameData] as the client's core.RequestServer and PackNet read them; a logon's
// answer sets the cookie "session" (Handlers.Logon), which the client's HTTP stack sends back.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using System.Web;

namespace GameServer
{
    public sealed class Server : IDisposable
    {
        public const string NoticeText = "Local game server stand-in. Payments are never completed here.";
        public const string NewsText = "No news on the local server.";

        private static readonly JsonSerializerOptions JsonOut = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        private readonly HttpListener listener;
        private readonly Task loop;
        private readonly object logGate = new object();

        public int Port { get; private set; }
        public string BaseUrl { get { return "http://127.0.0.1:" + Port + "/"; } }
        public string PlayerUrl { get { return BaseUrl + "odin/card/battle/player.php"; } }
        public GameState State { get; private set; }
        public TextWriter Log { get; set; }

        private Server(HttpListener listener, int port)
        {
            this.listener = listener;
            Port = port;
            State = new GameState();
            loop = Task.Run(Loop);
        }

        /// <summary>Starts serving on 127.0.0.1:port; port 0 picks a free port (see Port).</summary>
        public static Server Start(int port)
        {
            for (int attempt = 0; ; attempt++)
            {
                int p = port != 0 ? port : FreePort();
                HttpListener l = new HttpListener();
                l.Prefixes.Add("http://127.0.0.1:" + p + "/");
                l.Prefixes.Add("http://localhost:" + p + "/");
                try
                {
                    l.Start();
                    return new Server(l, p);
                }
                catch (HttpListenerException)
                {
                    l.Close();
                    // A free port found by FreePort can be taken before HttpListener binds it.
                    if (port != 0 || attempt >= 4) throw;
                }
            }
        }

        private static int FreePort()
        {
            TcpListener t = new TcpListener(IPAddress.Loopback, 0);
            t.Start();
            int p = ((IPEndPoint)t.LocalEndpoint).Port;
            t.Stop();
            return p;
        }

        public void Stop()
        {
            if (!listener.IsListening) return;
            listener.Stop();
            listener.Close();
            try { loop.Wait(2000); } catch (AggregateException) { }
        }

        public void Dispose()
        {
            Stop();
        }

        private async Task Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Serve(ctx));
            }
        }

        private void Serve(HttpListenerContext ctx)
        {
            int status = 200;
            string body;
            string path = ctx.Request.Url.AbsolutePath.ToLowerInvariant();
            try
            {
                if (ctx.Request.HttpMethod == "POST" && path == "/odin/card/battle/player.php")
                {
                    string form;
                    using (StreamReader r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) form = r.ReadToEnd();
                    NameValueCollection f = HttpUtility.ParseQueryString(form);
                    int.TryParse(ctx.Request.Cookies["session"]?.Value, out int session);
                    int sent = session;
                    body = Request(f["player"], f["password"], f["command"], f["info"], ref session);
                    if (session != sent) ctx.Response.SetCookie(new Cookie("session", session.ToString(), "/"));
                    WriteLog("POST " + f["player"] + " " + f["command"] + " -> " + Clip(body));
                }
                else if (ctx.Request.HttpMethod == "GET")
                {
                    body = Get(path);
                    if (body == null) status = 404;
                    WriteLog("GET " + path + " -> " + status);
                }
                else
                {
                    status = 404;
                    body = null;
                }
            }
            catch (Exception e)
            {
                status = 500;
                body = e.GetType().Name + ": " + e.Message;
                WriteLog("error " + path + ": " + e);
            }
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(body ?? "not found");
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = "text/plain; charset=utf-8";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.OutputStream.Close();
            }
            catch (Exception) { }
        }

        /// <summary>One line to Log; requests are served on several threads, so the writes take turns.</summary>
        private void WriteLog(string line)
        {
            lock (logGate)
            {
                if (Log != null) Log.WriteLine(line);
            }
        }

        private static string Clip(string s)
        {
            return s.Length > 300 ? s.Substring(0, 300) + "..." : s;
        }

        /// <summary>The GET URLs of the server list, time, notice, version and news (ServerUI, ResManager).</summary>
        private string Get(string path)
        {
            switch (path)
            {
                case "/list/list.php":
                    // [[unused, rows]], a row is [ID, name, url, state, opentime]; an empty opentime is open now.
                    return Json(J.A(J.A(0, J.A(J.A(1, "Local", PlayerUrl, 1, "")))));
                case "/list/info.php":
                    return NoticeText;
                case "/center/main/main.php":
                    return Json(J.A(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
                case "/update/version.txt":
                    // "ver" at the client's own VersionID (1000) asks for no update; no bundle versions are listed.
                    return Json(J.A(J.A("ver", 1000, ""), J.A("news", 0, BaseUrl + "list/news.php"), J.A("notice", 0, BaseUrl + "list/notice.php")));
                case "/list/news.php":
                    return NewsText;
                case "/list/notice.php":
                    return NoticeText;
            }
            return null;
        }

        /// <summary>
        /// One game request: [[methodId, resultCode], gameData], and after an accepted one the info
        /// section (the player's counters and gift notes, Handlers.Info). The info field (the client's
        /// online-time counters) is not used. session: the client's (0: none), a logon's new one on return.
        /// </summary>
        public string Request(string player, string password, string command, string info, ref int session)
        {
            int id = 0;
            JsonNode prm = null;
            try
            {
                JsonArray cmd = JsonNode.Parse(command ?? "") as JsonArray;
                if (cmd != null && cmd.Count >= 1)
                {
                    id = J.Int(cmd[0], 0);
                    if (cmd.Count >= 2) prm = cmd[1];
                }
            }
            catch (JsonException) { }
            Reply reply;
            JsonArray infoData = null;
            lock (State.Gate)
            {
                reply = Handlers.Handle(State, player ?? "", password ?? "", id, prm as JsonArray, ref session);
                if (reply.Code == 0) infoData = Handlers.Info(State, player ?? "", id, prm as JsonArray);
            }
            JsonArray body = J.A(J.A(id, reply.Code), reply.Data ?? new JsonArray());
            if (infoData != null) body.Add(infoData);
            return Json(body);
        }

        public static string Json(JsonNode node)
        {
            return node.ToJsonString(JsonOut);
        }
    }
}
