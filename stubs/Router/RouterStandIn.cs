// Stand-in for the router (Sagem F@st 2804 v5), a device this machine lacks. Written from its
// caller, SagemFast2804v5_23a4N_Usi: a small HTTP server on 127.0.0.1 with Basic authentication
// that answers the pages that class reads and keeps what it is sent.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Nordavo.Stubs.Router
{
    public class RouterStandIn : IDisposable
    {
        public const string AdminLogin = "admin";

        // wlAuthMode values of the security form and the text the status page shows for them.
        private static readonly Dictionary<string, string> _authTexts = new Dictionary<string, string>
        {
            { "open", "NONE" }, { "shared", "WEP-128" }, { "radius", "radius" }, { "wpa", "WPA" },
            { "psk", "WPA-PSK" }, { "wpa2", "WPA2" }, { "psk2", "WPA2-PSK" },
            { "wpa wpa2", "Mixed WPA2/WPA" }, { "psk psk2", "Mixed WPA/WPA2-PSK" }
        };

        private static readonly Regex _versionInName = new Regex(@"\d\.\d{2}\w*_[A-Za-z]+");
        // The forms taken only with the session key of the page read just before them.
        private static readonly HashSet<string> _keyedForms = new HashSet<string>
            { "/wlcfg.wl", "/wlsecurity.wl", "/modeminfo.cgi", "/restoreinfo.cgi" };
        private static readonly Encoding _latin1 = Encoding.GetEncoding(28591);

        private readonly HttpListener _listener = new HttpListener();
        private readonly Random _random = new Random();
        private readonly object _sync = new object();
        private readonly string _factoryPassword, _factorySsid, _factoryKey;
        private string _sessionKey;
        private Thread _thread;

        public RouterStandIn(int port, string adminPassword, string softwareVersion = "5.26a4N_TT",
                             string ssid = "SagemFast2804", string wpaKey = "f2804key")
        {
            Port = port;
            SoftwareVersion = softwareVersion;
            _factoryPassword = adminPassword;
            _factorySsid = ssid;
            _factoryKey = wpaKey;
            LineUp = true;
            RestoreFactory();
            _listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
        }

        public int Port { get; private set; }
        public string AdminPassword { get; private set; }
        public string SoftwareVersion { get; private set; }
        public string Ssid { get; private set; }
        public bool WirelessEnabled { get; private set; }
        public string WpaKey { get; private set; }
        /// <summary>wlAuthMode as the security form sends it (e.g. "psk2").</summary>
        public string AuthMode { get; private set; }
        public bool WpsEnabled { get; private set; }
        public string PppoeUser { get; private set; }
        public string PppoePassword { get; private set; }
        public bool ThreeGBackup { get; private set; }
        public string Pin { get; private set; }
        /// <summary>The settings file last uploaded; empty at factory.</summary>
        public byte[] SettingsFile { get; private set; }
        /// <summary>How many times the device has restarted (factory reset, settings or firmware upload).</summary>
        public int Boots { get; private set; }
        /// <summary>The DSL/Ethernet cable: whether the line is up.</summary>
        public bool LineUp { get; set; }
        /// <summary>When set, each request is written here.</summary>
        public TextWriter Log { get; set; }

        public void Start()
        {
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true, Name = "RouterStandIn" };
            _thread.Start();
        }

        public void Stop()
        {
            if (_listener.IsListening)
            {
                _listener.Stop();
            }
        }

        public void Dispose()
        {
            Stop();
            _listener.Close();
        }

        private void RestoreFactory()
        {
            AdminPassword = _factoryPassword;
            Ssid = _factorySsid;
            WpaKey = _factoryKey;
            WirelessEnabled = true;
            AuthMode = "psk2";
            WpsEnabled = true;
            PppoeUser = PppoePassword = Pin = string.Empty;
            ThreeGBackup = false;
            SettingsFile = new byte[0];
            _sessionKey = null;
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                try
                {
                    Handle(context);
                }
                catch (Exception ex)
                {
                    Write(context, 500, ex.Message);
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            int status = 200;
            string body;
            if (!Authorized(request.Headers["Authorization"]))
            {
                context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"F@ST2804\"");
                status = 401;
                body = "401 Unauthorized";
            }
            else
            {
                lock (_sync)
                {
                    body = Answer(request.Url.AbsolutePath, request.QueryString, request, ref status);
                }
            }
            if (Log != null)
            {
                Log.WriteLine("{0} {1} -> {2}", request.HttpMethod, request.Url.PathAndQuery, status);
            }
            Write(context, status, body);
        }

        private bool Authorized(string header)
        {
            if (header == null || !header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            string pair;
            try
            {
                pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
            }
            catch (FormatException)
            {
                return false;
            }
            lock (_sync)
            {
                return pair == AdminLogin + ":" + AdminPassword;
            }
        }

        private string Answer(string path, NameValueCollection q, HttpListenerRequest request, ref int status)
        {
            string fileName;
            byte[] file;
            Match version;
            if (_keyedForms.Contains(path) && !TakeSessionKey(q))
            {
                return Refuse(403, ref status);
            }
            switch (path)
            {
                case "/vstatus.cmd":
                    return StatusPage();
                case "/wancfg.cmd":
                    if (q["action"] == "pppinterconn" && q["pppcmd"] == "Save")
                    {
                        PppoeUser = q["pppUserName"] ?? string.Empty;
                        PppoePassword = q["pppPassword"] ?? string.Empty;
                    }
                    return WanPage();
                case "/modeminfo.html":
                case "/wlcfg.html":
                case "/wlsecurity.html":
                case "/defaultsettings.html":
                    return FormPage(path);
                case "/backupsettings.conf":
                    return Encoding.UTF8.GetString(SettingsFile);
                case "/password.cgi":
                    if (string.IsNullOrEmpty(q["sysPassword"]))
                    {
                        return Refuse(400, ref status);
                    }
                    AdminPassword = q["sysPassword"];
                    return Page("Password changed.");
                case "/uploadsettings.cgi":
                    if ((file = FilePart(request, out fileName)) == null)
                    {
                        return Refuse(400, ref status);
                    }
                    SettingsFile = file;
                    Boots++;
                    return Page("Settings uploaded, the router is rebooting.");
                case "/upload.cgi":
                    if ((file = FilePart(request, out fileName)) == null || file.Length == 0
                        || !(version = _versionInName.Match(Path.GetFileNameWithoutExtension(fileName))).Success)
                    {
                        return Refuse(400, ref status);
                    }
                    SoftwareVersion = version.Value;
                    // A flash brings the device back to its factory settings.
                    RestoreFactory();
                    Boots++;
                    return Page("Image uploaded: " + SoftwareVersion + ", the router is rebooting.");
                case "/wlcfg.wl":
                    WirelessEnabled = q["wlEnbl"] == "1";
                    Ssid = q["wlSsid"] ?? Ssid;
                    return Page("Wireless settings saved.");
                case "/wlsecurity.wl":
                    WpsEnabled = q["wl_wsc_mode"] == "enabled";
                    AuthMode = q["wlAuthMode"] ?? AuthMode;
                    WpaKey = q["wlWpaPsk"] ?? WpaKey;
                    return Page("Wireless security saved.");
                case "/modeminfo.cgi":
                    ThreeGBackup = q["enableBackup"] == "1";
                    Pin = q["Pin"] ?? string.Empty;
                    return Page("3G backup saved.");
                case "/restoreinfo.cgi":
                    RestoreFactory();
                    Boots++;
                    return Page("Factory settings restored, the router is rebooting.");
            }
            return Refuse(404, ref status);
        }

        /// <summary>A form is taken only with the session key of the page read just before it; each key serves once.</summary>
        private bool TakeSessionKey(NameValueCollection q)
        {
            bool taken = _sessionKey != null && q["sessionKey"] == _sessionKey;
            _sessionKey = null;
            return taken;
        }

        private static string Refuse(int code, ref int status)
        {
            status = code;
            return Page(code == 404 ? "404 Not Found" : code == 403 ? "Invalid session key." : "Bad request.");
        }

        private string StatusPage()
        {
            string auth;
            if (!_authTexts.TryGetValue(AuthMode, out auth))
            {
                auth = AuthMode;
            }
            string line = LineUp ? "UP" : "DOWN";
            // One value a line: the caller's patterns read each value up to the next whitespace.
            return "<html><body><pre>\n"
                   + "Software Version: " + SoftwareVersion + "\n"
                   + "DSL State: " + line + "\n"
                   + "ETH State:" + line + "\n"
                   + "Wireless: " + (WirelessEnabled ? "Enabled" : "Disabled") + "\n"
                   + "Wireless SSID: " + Ssid + "\n"
                   + "WPA Key: " + WpaKey + "\n"
                   + "Wireless Authentication Type: " + auth + "\n"
                   + "</pre></body></html>";
        }

        private string WanPage()
        {
            // The status is the second to last cell of each row.
            string ppp = PppoeUser.Length > 0 && LineUp ? "Connected" : "Disconnected";
            string g3 = ThreeGBackup ? "Connected" : "Disconnected";
            return "<html><body><table>\n"
                   + "<tr><th>Interface</th><th>Description</th><th>Type</th><th>Username</th><th>Status</th><th>Remove</th></tr>\n"
                   + "<tr><td>ppp0</td><td>pppoe_0_1_33</td><td>PPPoE</td><td>" + WebUtility.HtmlEncode(PppoeUser) + "</td><td>" + ppp + "</td><td><input type='checkbox'></td></tr>\n"
                   + "<tr><td>ppp3g0</td><td>GPRS-EDGE</td><td>3G</td><td></td><td>" + g3 + "</td><td><input type='checkbox'></td></tr>\n"
                   + "</table></body></html>";
        }

        private string FormPage(string path)
        {
            // A fresh key for each page, in both forms: as a variable and appended to the action URL.
            _sessionKey = _random.Next(100000000, 999999999).ToString();
            string action = path.Replace(".html", path.StartsWith("/wl") ? ".wl" : ".cgi").TrimStart('/');
            return "<html><head><script language='javascript'>\n"
                   + "var sessionKey='" + _sessionKey + "';\n"
                   + (path == "/wlsecurity.html" ? "var WscMode = '" + (WpsEnabled ? "enabled" : "disabled") + "';\n" : string.Empty)
                   + "function btnApply() {\n var loc = '" + action + "?sessionKey=" + _sessionKey + "';\n location.href = loc;\n}\n"
                   + "</script></head><body></body></html>";
        }

        private static string Page(string text)
        {
            return "<html><body>" + WebUtility.HtmlEncode(text) + "</body></html>";
        }

        /// <summary>The file part of a multipart/form-data body, or null.</summary>
        private static byte[] FilePart(HttpListenerRequest request, out string fileName)
        {
            fileName = null;
            string type = request.ContentType ?? string.Empty;
            int at = type.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
            if (request.HttpMethod != "POST" || at < 0)
            {
                return null;
            }
            string boundary = "--" + type.Substring(at + 9).Trim('"');
            byte[] body;
            using (var memory = new MemoryStream())
            {
                request.InputStream.CopyTo(memory);
                body = memory.ToArray();
            }
            string text = _latin1.GetString(body);
            int head = text.IndexOf(boundary, StringComparison.Ordinal);
            int start = head < 0 ? -1 : text.IndexOf("\r\n\r\n", head, StringComparison.Ordinal);
            int end = start < 0 ? -1 : text.IndexOf("\r\n" + boundary, start + 4, StringComparison.Ordinal);
            if (end < 0)
            {
                return null;
            }
            Match name = Regex.Match(text.Substring(head, start - head), "filename=\"(?<n>[^\"]*)\"");
            fileName = name.Groups["n"].Value;
            var file = new byte[end - start - 4];
            Array.Copy(body, start + 4, file, 0, file.Length);
            return file;
        }

        private static void Write(HttpListenerContext context, int status, string body)
        {
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                context.Response.ContentType = "text/html; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
                // the client went away
            }
        }

        /// <summary>mono Nordavo.Stubs.Router.exe [port] [password]</summary>
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8088;
            string password = args.Length > 1 ? args[1] : "admin";
            var router = new RouterStandIn(port, password) { Log = Console.Out };
            router.Start();
            Console.WriteLine("Router stand-in on http://127.0.0.1:{0}/ (login {1}, password {2}); Ctrl+C stops it.", port, AdminLogin, password);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
