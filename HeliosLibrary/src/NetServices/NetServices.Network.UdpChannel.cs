using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace HeliosLibrary.NetServices
{
    /// <summary>
    /// A utility class for working with datagram channels. Provides an easy method of sending and receiving messages from a remote host.
    /// </summary>
    public class UdpChannel
    {
        /// <summary>
        /// The socket is bound once in the constructor and stays open for the life of the object,
        /// since nothing here closes it.
        /// </summary>
        private Socket _socket;
        private Regex _reMessage; // Regex used to extract key:value sets from messages.

        /// <summary>
        /// Construct a new UdpChannel using the specified port.
        /// </summary>
        /// <param name="port">The port used to send and receive messages.</param>
        public UdpChannel(int port)
        {
            // Initialze a new datagram socket.
            _socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.IP);

            // By default, socket broadcast should be enabled.
            _socket.EnableBroadcast = true;

            // Bind it to the specified port and start waiting for data.
            _socket.Bind(new IPEndPoint(IPAddress.Any, port));
            // Only the first colon splits key from value, so a value such as "sip:host:5060" keeps
            // its later colons. Leading whitespace after the colon is skipped.
            _reMessage = new Regex(@"(?:(?<name>[-a-zA-Z0-9/]+):)(?:\s*(?<value>.+)?)"); // Key is alpha-numeric, hyphen or slash. Value is optional and may contain any printable characters.

            // Ready? Go!
            BeginReceiveNextMessage();
        }

        /// <summary>
        /// Occurs when a new message is successfully received and parsed.
        /// </summary>
        public event UdpChannelMessageReceivedEventHandler MessageReceived;

        /// <summary>
        /// Raises the MessageReceived event.
        /// </summary>
        /// <param name="message">The message received.</param>
        /// <param name="source">The EndPoint object representing the sender of the message.</param>
        protected virtual void OnMessageReceived(UdpChannelMessage message, EndPoint source)
        {
            if (MessageReceived != null)
            {
                MessageReceived(this, new UdpChannelMessageReceivedEventArgs(message, source));
            }
        }

        /// <summary>
        /// Send a UdpChannelMessage to the destination.
        /// </summary>
        /// <param name="message">A UdpChannelMessage instance containing information to send.</param>
        /// <param name="destination">An EndPoint representing the destination of the message.</param>
        public void SendMessage(UdpChannelMessage message, EndPoint destination)
        {
            // First, convert message into a byte stream.
            var sb = new StringBuilder();
            // Receivers drop any datagram whose first line doesn't start with this marker, so it
            // must stay first and unchanged.
            sb.AppendLine("hip/1.0"); // hip = Helios IP
            foreach (var key in message.Keys)
            {
                // AppendLine writes CRLF, which the parser strips per line. A value containing a
                // newline would be split into a separate line on receipt.
                sb.AppendLine(key + ":" + message[key]);
            }

            // Non-ASCII characters in keys or values become '?' under ASCII encoding.
            _socket.SendTo(Encoding.ASCII.GetBytes(sb.ToString()), destination);
        }

        /// <summary>
        /// Begin to wait for data to be received.
        /// </summary>
        private void BeginReceiveNextMessage()
        {
            EndPoint epRecv = new IPEndPoint(IPAddress.Any, 0);
            // A fresh buffer per receive lets it travel as the async state. Datagrams longer than
            // 1536 bytes do not fit in it.
            var buf = new byte[1536];
            _socket.BeginReceiveFrom(buf, 0, buf.Length, SocketFlags.None, ref epRecv, DataReceivedCallback, buf);
        }

        /// <summary>
        /// Callback for BeginReceive.
        /// </summary>
        /// <param name="ar">An IAsyncResult object.</param>
        private void DataReceivedCallback(IAsyncResult ar)
        {
            // Get source
            EndPoint epRecv = new IPEndPoint(IPAddress.Any, 0);
            // epRecv is filled with the sender's address here. The endpoint passed to
            // BeginReceiveFrom is not used.
            int recv;
            try
            {
                recv = _socket.EndReceiveFrom(ar, ref epRecv);
            }
            catch (SocketException)
            {
                // A failed receive is skipped; keep waiting for the next datagram.
                BeginReceiveNextMessage();
                return;
            }

            // Get data
            var buf = (byte[])ar.AsyncState;
            var text = Encoding.ASCII.GetString(buf, 0, recv);

            // Convert to message
            var message = this.StringToMessage(text);

            // StringToMessage never returns null, so this always raises the event, even with an
            // empty message for foreign or malformed datagrams.
            if (message != null)
            {
                OnMessageReceived(message, epRecv);
            }

            // Wait for next datagram
            BeginReceiveNextMessage();
        }

        /// <summary>
        /// Convert a string to a UdpChannelMessage object.
        /// </summary>
        /// <param name="text">A string containing message data.</param>
        /// <returns>A UdpChannelMessage containing data parsed from text. The message is empty if the text does not use the expected protocol.</returns>
        private UdpChannelMessage StringToMessage(string text)
        {
            var message = new UdpChannelMessage();
            // Splitting on '\n' leaves a trailing '\r' on each line, which is trimmed below. The
            // empty last piece after the final newline fails the regex match.
            var lines = text.Split('\n');

            // The header check is a prefix match, so "hip/1.0x" is also accepted.
            if (lines.Length > 0 && lines[0].StartsWith("hip/1.0"))
            {
                // This is the right protocol.
                for (var n = 1; n < lines.Length; n++)
                {
                    var line = lines[n].TrimEnd('\r', '\n');
                    var m = _reMessage.Match(line);
                    // Lines without a "key:" prefix are silently dropped.
                    if (m.Success)
                    {
                        try
                        {
                            var key = m.Result("${name}");
                            // An absent value group yields an empty string, not null.
                            var value = m.Result("${value}");
                            // Add throws on a duplicate key, so the first occurrence wins.
                            message.Add(key, value);
                        }
                        catch (ArgumentException)
                        {
                            // Ignore dupe keys
                        }
                    }
                }
            }
            return message;
        }
    }
}
