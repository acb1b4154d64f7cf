using System;
using System.Net;

namespace HeliosLibrary.NetServices
{
    /// <summary>
    /// Represents the event arguments for when a new message is received.
    /// </summary>
    public class UdpChannelMessageReceivedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the UdpChannelMessageReceivedEventArgs class.
        /// </summary>
        /// <param name="message">A UdpChannelMessage that is received.</param>
        /// <param name="source">An EndPoint object that is the source of the message.</param>
        public UdpChannelMessageReceivedEventArgs(UdpChannelMessage message, EndPoint source)
        {
            // Message and Source come straight from the receive callback. Handlers can replace
            // either, since both setters are public.
            this.Message = message;
            this.Source = source;
        }

        /// <summary>
        /// Gets or sets a UdpChannelMessage that represents the message received.
        /// </summary>
        public UdpChannelMessage Message { get; set; }

        /// <summary>
        /// Gets or sets an EndPoint object that is the source of a given message.
        /// </summary>
        public EndPoint Source { get; set; }
    }
}
