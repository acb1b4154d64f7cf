/*
 * Signature for handlers of UDP channel message-received events, taking the sender and event data.
 */
namespace HeliosLibrary.NetServices
{
    public delegate void UdpChannelMessageReceivedEventHandler(object sender, UdpChannelMessageReceivedEventArgs e);
}
