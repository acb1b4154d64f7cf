/*
 * Finds devices on the local network by broadcasting a UDP echo request to port 8002 and reading
 * the replies. RefreshList sends one request at once, and a DispatcherTimer repeats it every 250
 * ms. Each reply's key/value fields are read into a UdpDeviceInfo, and when a reply leaves them
 * out, the sender's address and port 80 are used.
 */
using System;
using System.Net;
using System.Windows.Threading;

namespace HeliosLibrary.NetServices
{
    public class NetScanner
    {

        private UdpDeviceInfo _selectedDevice = null;
        public UdpDeviceInfo SelectedDevice { get { return _selectedDevice; } }

        UdpChannel chnl = new UdpChannel(0);



        DispatcherTimer timerSend = new DispatcherTimer();

        private delegate void AddDeviceToListInvoker(UdpDeviceInfo hipInfo);

        int sendCounter;

        //constructor
        public NetScanner()
        {
            chnl.MessageReceived += new UdpChannelMessageReceivedEventHandler(chnl_MessageReceived);
        }

        private void RefreshList()
        {
            BroadcastRequest();

            // With the counter starting at 1, the ticks send at 1, 2 and 3 and stop at 4, so four
            // requests go out in all, spread over about 750 ms.
            sendCounter = 1;
            timerSend.Tick += new EventHandler(timerSend_Tick);
            timerSend.Interval = new TimeSpan(0, 0, 0, 0, 250);
            timerSend.Start();
        }

        private void BroadcastRequest()
        {
            UdpChannelMessage msg = new UdpChannelMessage();
            msg.Add("request", "echo");
            chnl.SendMessage(msg, new IPEndPoint(IPAddress.Broadcast, 8002));

        }

        void chnl_MessageReceived(object sender, UdpChannelMessageReceivedEventArgs e)
        {

            UdpDeviceInfo hipInfo = new UdpDeviceInfo();

            e.Message.TryGetValue("description", out hipInfo.description);
            e.Message.TryGetValue("serial-number", out hipInfo.serialNumber);
            e.Message.TryGetValue("mac-address", out hipInfo.macAddress);
            e.Message.TryGetValue("ip_addr", out hipInfo.ipAddress);
            e.Message.TryGetValue("http_port", out hipInfo.httpPort);
            e.Message.TryGetValue("sw-version", out hipInfo.version);

            // Falls back to the address the datagram came from when the reply has no ip_addr
            // field.
            if (hipInfo.ipAddress == null)
            {
                hipInfo.ipAddress = ((IPEndPoint)e.Source).Address.ToString();
            }

            if (hipInfo.httpPort == null)
            {
                hipInfo.httpPort = "80";
            }
        }

        void timerSend_Tick(object sender, EventArgs e)
        {
            if (sendCounter < 4)
            {
                BroadcastRequest();
                sendCounter++;
            }
            else
            {
                timerSend.Stop();
                return;
            }
        }

    }

}
