/*
 * Logs into an HTTP terminal by posting the password to a login page, reads the session id from
 * the XML reply, and later closes the session with a GET carrying that id. Every request goes
 * through the byte-array HttpRequest, which records the URL, response body and status in NetDebug
 * and rewrites NetDebug.log after each successful response. Logout sends whatever HeliosSessionID
 * holds, which is null until a reply with a sid element has been parsed. When
 * Data.HandleExceptions is set, failures are recorded on Data.Terminal or shown to the user and
 * Login returns false instead of throwing.
 */
using System;
using System.IO;
using System.Net;
using System.Linq;
using System.Xml.Linq;
using System.Text;

namespace HeliosLibrary.NetServices
{
    public class TerminalSession
    {
        /// <summary>
        /// Static, so one lock is shared by every TerminalSession in the process.
        /// </summary>
        static readonly object NetDebugLog = new object();
        public string HeliosSessionID { get; set; }
        /// <summary>
        /// Never cleared, so each write of NetDebug.log holds this session's whole history,
        /// replacing whatever another session wrote last.
        /// </summary>
        public StringBuilder NetDebug { get; set; }
        public NetData Data { get; set; }

        public TerminalSession(NetData data)
        {
            NetDebug = new StringBuilder();

            // Process-wide setting: POST bodies are sent at once rather than after waiting for a
            // 100-Continue reply.
            ServicePointManager.Expect100Continue = false;
            HeliosSessionID = null;
            Data = data;
        }

        //Performs login to the terminal and fills the SessionID property
        public bool Login()
        {

            // The escaping keeps characters such as & or = in the password from splitting the form
            // fields, and a null password is sent as an empty pwd.
            string postData = "user=admin&pwd=" + Uri.EscapeDataString(Data.Password ?? "");
            string response = "";
            try
            {
                response = HttpRequest("POST", postData, "/enu/login.xml.p", "application/x-www-form-urlencoded");
            }
            catch (Exception ex1)
            {
                // Without HandleExceptions the caller receives the connection failure itself.
                if (!Data.HandleExceptions)
                {
                    throw ex1;
                }

                // Port 8080 yields ":8080", while port 80 adds nothing.
                string portString = Data.Port != 80 ? ":" + Data.Port.ToString() : "";
                string strReason = "Cannot connect to device " + Data.IPAddress.ToString() + portString + "\nException message: " + ex1.Message + "\n\nPlease make sure that the device is available on the network.";
                Data.Terminal.UploadErrorMessage = strReason;
                Data.Terminal.UploadStatus = 100;
                return false;
            }

            // Malformed XML makes XDocument.Parse throw here whatever HandleExceptions says.
            return ParseSessionID(response);
        }

        //Executes a HTTP request to the terminal
        public string HttpRequest(string method, string httpData, string uri, string contentType = "application/x-www-form-urlencoded")
        {
            // ASCII turns non-ASCII characters into '?', and an empty string gives zero bytes, so
            // no body is sent.
            return HttpRequest(method, Encoding.ASCII.GetBytes(httpData), uri, contentType);
        }
        
        //Executes a HTTP request to the terminal
        public string HttpRequest(string method, byte[] postBytes, string uri, string contentType = "application/x-www-form-urlencoded")
        {
            // The port is always written into the URL, even 80.
            string url = "http://" + Data.IPAddress.ToString() + ":" + Data.Port.ToString() + uri;

            NetDebug.AppendLine("HTTP REQUEST:");
            NetDebug.AppendLine(method + " " + url);

            // Create a request for the URL. 		
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.KeepAlive = false;
            request.ProtocolVersion = HttpVersion.Version11;

            request.Method = method;
            // 50000 ms, so a silent device blocks the caller for up to 50 seconds.
            request.Timeout = 50000;
            // Requests with an empty body, such as Logout, get no content type or length.
            if (postBytes.Length > 0)
            {  
                request.ContentType = contentType;
                request.ContentLength = postBytes.Length;
                Stream stream = request.GetRequestStream();
                stream.Write(postBytes, 0, postBytes.Length);
                stream.Close();
            }
            string xml;
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                // GetResponse already throws on 4xx and 5xx, so this catches other non-200 codes
                // such as 204.
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    throw new Exception("Not OK response from HTTP: " + response.StatusDescription);
                }

                using (var sReader = new StreamReader(response.GetResponseStream()))
                    xml = sReader.ReadToEnd();

                NetDebug.AppendLine(xml);
                NetDebug.AppendLine(response.StatusCode.ToString());
            }
            // Sessions running at the same time take turns at the shared file.
            lock (NetDebugLog)
                File.WriteAllText("NetDebug.log", NetDebug.ToString());

            return xml;
        }

        //Retrieves the session ID from the xml response
        bool ParseSessionID(string xml)
        {
            XDocument xdoc = XDocument.Parse(xml);

            var xml_root = xdoc.Root;

            // Starts as "-1" so a reply without an errcode element counts as a failure.
            string strErrCode = "-1";

            // Only direct children of the root are read, and if a name repeats the last value
            // wins.
            foreach (var xml_item in xml_root.Elements())
            {
                NetDebug.AppendLine("xItemName: " + xml_item.Name + " xItemValue: " + xml_item.Value);

                if (xml_item.Name == "errcode")
                {
                    strErrCode = xml_item.Value;
                }

                if (xml_item.Name == "sid")
                {
                    // Stored even when errcode later proves nonzero.
                    HeliosSessionID = xml_item.Value;
                }
            }

            if (strErrCode != "0")
            {
                if (!Data.HandleExceptions)
                {
                    throw new Exception(strErrCode == "1" ? "Invalid password" : "Unknown error in login response" + strErrCode);
                }

                string strReason;
                // Errcode "1" selects the password message, while any other value, such as "2" or
                // the default "-1", selects the generic one.
                if (strErrCode == "1")
                {                    
                    strReason = "Invalid device password for device " + Data.IPAddress.ToString() + "\nErrcode:  " + strErrCode + "\nPassword: " + Data.Password + "\n\nPlease check Password field in Device Details tab";
                }
                else
                {
                    strReason = "Unknown error in login response " + Data.IPAddress.ToString() + "\nErrcode: " + strErrCode;
                }

                // Unlike connection failures in Login, a rejected login is shown to the user
                // rather than written to Data.Terminal.
                BraviRo.UserNotification.ShowErrorAction(new BraviRo.UserNotificationArgs { Caption = "Device Login Error", MessageText = strReason });
                return false;
            }

            return true;
        }
        //Closes the session on the terminal
        public void Logout()
        {
            try
            {
                HttpRequest("GET", "", "/enu/logout.p?sid=" + HeliosSessionID, "application/x-www-form-urlencoded");
            }
            catch (Exception ex)
            {
                // Failures are only recorded, never rethrown, and HeliosSessionID keeps its old
                // value.
                string portString = Data.Port != 80 ? ":" + Data.Port.ToString() : "";
                string strReason = "Logout from device " + Data.IPAddress.ToString() + portString + "failed.\nException details: " + ex.Message;
                Data.Terminal.UploadErrorMessage = strReason;
            }

        }
    }
}
