// Stand-in for the door terminal: listens on 127.0.0.1 at the port given (0: one chosen at run
// time) and answers the HTTP pages Helios speaks to. Login checks the password and opens a
// session; the pages under /enu/sec/ need an open session id. It keeps what is uploaded (the INI,
// the DDA, the sound slots), serves the INI it holds for the config download, and reports its
// state as state XML.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace Terminal
{
    public class DoorTerminal : IDisposable
    {
        readonly TcpListener listener;
        readonly HashSet<string> sessions = new HashSet<string>();
        readonly Dictionary<int, byte[]> sounds = new Dictionary<int, byte[]>();
        readonly DateTime started = DateTime.Now;
        readonly object sync = new object();

        public DoorTerminal(string password, int port = 0)
        {
            Password = password;
            Ini = "";
            ProductName = "Door terminal stand-in";
            SoftwareVersion = "1.0.0";
            SerialNumber = "00-0000-0000";
            MacAddress = "00-00-00-00-00-00";
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true, Name = "DoorTerminal " + Port }.Start();
        }

        public string Address { get { return "127.0.0.1"; } }
        public int Port { get; private set; }
        public string Password { get; set; }

        /// <summary>The configuration the terminal holds: replaced by an INI upload, served by the config download.</summary>
        public string Ini { get; set; }
        public byte[] Dda { get; private set; }
        public string ProductName { get; set; }
        public string SoftwareVersion { get; set; }
        public string SerialNumber { get; set; }
        public string MacAddress { get; set; }
        public uint FeaturesWord { get; set; }
        public bool KeyValid { get; set; }

        /// <summary>Sessions logged in and not yet logged out.</summary>
        public int OpenSessions { get { lock (sync) return sessions.Count; } }

        /// <summary>The sound slots that hold a WAV file, by slot number.</summary>
        public Dictionary<int, byte[]> Sounds { get { lock (sync) return new Dictionary<int, byte[]>(sounds); } }

        public void Dispose()
        {
            listener.Stop();
        }

        void Accept()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(client));
            }
        }

        void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    var stream = client.GetStream();
                    stream.ReadTimeout = 10000;
                    var exchange = new HttpExchange(stream);
                    Answer(exchange);
                }
                catch (Exception) { }
            }
        }

        void Answer(HttpExchange x)
        {
            string sid;
            x.Query.TryGetValue("sid", out sid);

            if (x.Path == "/enu/login.xml.p" && x.Method == "POST")
            {
                var form = HttpExchange.ParseForm(Encoding.ASCII.GetString(x.Body));
                string user, pwd;
                form.TryGetValue("user", out user);
                form.TryGetValue("pwd", out pwd);
                var reply = new XElement("login");
                if (user == "admin" && pwd == Password)
                {
                    sid = Guid.NewGuid().ToString("N");
                    lock (sync) sessions.Add(sid);
                    reply.Add(new XElement("errcode", 0), new XElement("sid", sid));
                }
                else
                {
                    reply.Add(new XElement("errcode", 1));
                }
                Xml(x, reply);
                return;
            }

            if (x.Path == "/enu/logout.p")
            {
                lock (sync) sessions.Remove(sid ?? "");
                Xml(x, new XElement("logout", new XElement("errcode", 0)));
                return;
            }

            if (x.Path.StartsWith("/enu/sec/"))
            {
                bool open;
                lock (sync) open = sid != null && sessions.Contains(sid);
                if (!open)
                {
                    x.Reply(401, "Unauthorized", "text/plain", Encoding.ASCII.GetBytes("Session expired"));
                    return;
                }
            }

            if (x.Path == "/enu/sec/state.xml.p" && x.Method == "GET")
            {
                Xml(x, State());
                return;
            }

            if (x.Path == "/enu/sec/config.ini" && x.Method == "POST")
            {
                x.Reply(200, "OK", "text/plain", Encoding.ASCII.GetBytes(Ini ?? ""));
                return;
            }

            if (x.Path == "/enu/sec/result.xml.p" && x.Method == "POST")
            {
                Store(x);
                Xml(x, new XElement("result", new XElement("errcode", 0)));
                return;
            }

            x.Reply(404, "Not Found", "text/plain", Encoding.ASCII.GetBytes("Not found"));
        }

        /// <summary>
        /// A multipart upload carries file-config (the INI), file-dda or file-blob-N (sound slot
        /// N); a form body cmd-delete-blob-N= empties slot N.
        /// </summary>
        void Store(HttpExchange x)
        {
            var contentType = x.Headers.ContainsKey("Content-Type") ? x.Headers["Content-Type"] : "";
            lock (sync)
            {
                if (contentType.StartsWith("multipart/form-data"))
                {
                    foreach (var part in x.Parts())
                    {
                        if (part.Name == "file-config") Ini = Encoding.ASCII.GetString(part.Data);
                        if (part.Name == "file-dda") Dda = part.Data;
                        if (part.Name.StartsWith("file-blob-")) sounds[int.Parse(part.Name.Substring("file-blob-".Length))] = part.Data;
                    }
                    return;
                }
                foreach (var field in HttpExchange.ParseForm(Encoding.ASCII.GetString(x.Body)).Keys)
                {
                    if (field.StartsWith("cmd-delete-blob-")) sounds.Remove(int.Parse(field.Substring("cmd-delete-blob-".Length)));
                }
            }
        }

        XElement State()
        {
            var now = DateTime.Now;
            return new XElement("state",
                new XElement("Time",
                    new XElement("LocalTime", now.ToString("yyyy-MM-dd HH:mm:ss")),
                    new XElement("UtcTime", XmlConvert.ToString((uint)(now.ToUniversalTime() - new DateTime(1970, 1, 1)).TotalSeconds)),
                    new XElement("UpTime", (now - started).ToString(@"d\.hh\:mm\:ss"))),
                new XElement("NetInfo",
                    new XElement("DhcpUsed", XmlConvert.ToString(false)),
                    new XElement("IpAddress", Address)),
                new XElement("Product",
                    new XElement("ProductName", ProductName),
                    new XElement("SoftwareVersion", SoftwareVersion),
                    new XElement("SerialNumber", SerialNumber),
                    new XElement("MacAddress", MacAddress)),
                new XElement("License",
                    new XElement("KeyValid", XmlConvert.ToString(KeyValid)),
                    new XElement("RamainingTime", XmlConvert.ToString(0)),
                    new XElement("FeaturesWord", XmlConvert.ToString(FeaturesWord))));
        }

        static void Xml(HttpExchange x, XElement root)
        {
            x.Reply(200, "OK", "text/xml", Encoding.ASCII.GetBytes(root.ToString()));
        }
    }
}
