/*
 * Groups a terminal's settings into one model per area, such as network, phone, camera and
 * license. The constructor creates every section and hands each one the Terminal value inherited
 * from the base model. CopyData then walks the sections in a fixed order and calls each one's own
 * CopyData with the matching section of another TerminalSettings. This lets one object be applied
 * to a single target or to a list of targets.
 */
using BridaRex.Notification;
using System.Collections.Generic;

namespace HeliosLibrary.Models.TerminalSettings
{
    [Notify]
    public class TerminalSettings : BaseTerminalSettingsModel
    {
        /// <summary>
        /// Each section has a public setter, so it can be swapped for another instance. Setting a
        /// section to null makes both CopyData overloads throw when they reach it.
        /// </summary>
        public NetworkModel Network
        {
            get;
            set;
        }
        public WebServerModel WebServer
        {
            get;
            set;
        }
        public PhoneModel Phone
        {
            get;
            set;
        }
        public RtspServerModel RtspServer
        {
            get;
            set;
        }
        public PictureModel Picture
        {
            get;
            set;
        }
        public KeyboardModel Keyboard
        {
            get;
            set;
        }
        public SpeakerModel Speaker
        {
            get;
            set;
        }
        public MicrophoneModel Microphone
        {
            get;
            set;
        }
        public CameraModel Camera
        {
            get;
            set;
        }
        public DisplayModel Display
        {
            get;
            set;
        }
        public NtpClientModel NtpClient
        {
            get;
            set;
        }
        public SwitchesModel Switches
        {
            get;
            set;
        }
        public CardReaderModel CardReader
        {
            get;
            set;
        }
        public EmailModel Email
        {
            get;
            set;
        }
        public SyslogModel Syslog
        {
            get;
            set;
        }
        public AutoUpdateModel AutoUpdate
        {
            get;
            set;
        }
        public LicenseModel License
        {
            get;
            set;
        }
        public StateModel State
        {
            get;
            set;
        }

        /// <summary>
        /// Applies the single-target overload to each element in list order. An empty list does
        /// nothing. A null list, or a null element, throws. If one target fails, the targets before
        /// it have already been processed.
        /// </summary>
        public void CopyData(List<TerminalSettings> targets)
        {
            foreach (TerminalSettings target in targets)
            {
                CopyData(target);
            }
        }
        /// <summary>
        /// Calls each section's CopyData with the target's matching section. The order runs from
        /// Network to State. If a call throws part way through, the sections before it have already
        /// run and the rest are skipped. A null target, or a null section on either side, throws.
        /// </summary>
        public void CopyData(TerminalSettings target)
        {
            Network.CopyData(target.Network);
            WebServer.CopyData(target.WebServer);
            Phone.CopyData(target.Phone);
            RtspServer.CopyData(target.RtspServer);
            Picture.CopyData(target.Picture);
            Keyboard.CopyData(target.Keyboard);
            Speaker.CopyData(target.Speaker);
            Microphone.CopyData(target.Microphone);
            Camera.CopyData(target.Camera);
            Display.CopyData(target.Display);
            NtpClient.CopyData(target.NtpClient);
            Switches.CopyData(target.Switches);
            CardReader.CopyData(target.CardReader);
            Email.CopyData(target.Email);
            Syslog.CopyData(target.Syslog);
            AutoUpdate.CopyData(target.AutoUpdate);
            License.CopyData(target.License);
            State.CopyData(target.State);
        }

        /// <summary>
        /// base() runs before this body. Each section therefore receives the Terminal value that
        /// the base constructor left, read once per section at construction time.
        /// </summary>
        public TerminalSettings() : base()
        {
            Network = new NetworkModel() { Terminal = Terminal };
            WebServer = new WebServerModel() { Terminal = Terminal };
            Phone = new PhoneModel() { Terminal = Terminal };
            RtspServer = new RtspServerModel() { Terminal = Terminal };
            Picture = new PictureModel() { Terminal = Terminal };
            Keyboard = new KeyboardModel() { Terminal = Terminal };
            Speaker = new SpeakerModel() { Terminal = Terminal };
            Microphone = new MicrophoneModel() { Terminal = Terminal };
            Camera = new CameraModel() { Terminal = Terminal };
            Display = new DisplayModel() { Terminal = Terminal };
            NtpClient = new NtpClientModel() { Terminal = Terminal };
            Switches = new SwitchesModel() { Terminal = Terminal };
            CardReader = new CardReaderModel() { Terminal = Terminal };
            Email = new EmailModel() { Terminal = Terminal };
            Syslog = new SyslogModel() { Terminal = Terminal };
            AutoUpdate = new AutoUpdateModel() { Terminal = Terminal };
            License = new LicenseModel() { Terminal = Terminal };
            State = new StateModel() { Terminal = Terminal };
        }
    }
}
