using System.Collections.Generic;
using System.Linq;

namespace HeliosLibrary.NetServices
{
    /// <summary>
    /// A dictionary that represents a message sent between two parties. It's a dictionary containing key/value pairs that roughly
    /// resemble (but are NOT!) an HTTP content-type. For example: there could be a key called "name" whose value is "SIPManager"
    /// Each field is followed by a carriage-return and newline character as a field delimiter. Keys must consist of letters, digits,
    /// dashes or slashes. Values may be any combination of printable characters. To prevent impersonation, messages using this protocol should
    /// come from a client port that is different than the server's port number. (This is recommended, but not enforced.)
    /// </summary>
    public class UdpChannelMessage : Dictionary<string, string>
    {
        /// <summary>
        /// Creates a new instance of class UdpChannelMessage.
        /// </summary>
        public UdpChannelMessage()
        {
        }
    }
}
