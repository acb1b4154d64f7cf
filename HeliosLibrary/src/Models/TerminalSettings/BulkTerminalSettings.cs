/*
 * Keeps one bulk section model for each of 18 terminal settings areas and ties them to a shared
 * list of TerminalSettings targets. Import appends terminals to that list, then MergeValues
 * gathers the matching section from every target and hands each gathered list to the bulk model
 * for that area. Setting a section property, or calling CopyData, goes the other way: it passes
 * each target's matching section to the bulk model's CopyData. The target list is state shared by
 * every method: MergeValues replaces it, Remove and RemoveAll shrink it, and RefreshAll merges it
 * again.
 */
using BridaRex.Notification;
using System.Collections.Generic;

namespace HeliosLibrary.Models.TerminalSettings
{
    /// <summary>
    /// Terminal, which the constructor hands to every section model, is not declared in this class,
    /// so it comes from BaseTerminalSettingsModel.
    /// </summary>
    public class BulkTerminalSettings : BaseTerminalSettingsModel
    {
        #region Private Fields
        /// <summary>
        /// Backing fields, one per section, each written by its property setter before anything is
        /// pushed to the targets. Any of them may hold null, and CopyData skips null sections.
        /// </summary>
        private BulkNetworkModel _Network;
        private BulkWebServerModel _WebServer;
        private BulkPhoneModel _Phone;
        private BulkRtspServerModel _RtspServer;
        private BulkPictureModel _Picture;
        private BulkKeyboardModel _Keyboard;
        private BulkSpeakerModel _Speaker;
        private BulkMicrophoneModel _Microphone;
        private BulkCameraModel _Camera;
        private BulkDisplayModel _Display;
        private BulkNtpClientModel _NtpClient;
        private BulkSwitchesModel _Switches;
        private BulkCardReaderModel _CardReader;
        private BulkEmailModel _Email;
        private BulkSyslogModel _Syslog;
        private BulkAutoUpdateModel _AutoUpdate;
        private BulkLicenseModel _License;
        private BulkStateModel _State;
        #endregion

        #region Public Properties
        /// <summary>
        /// All 18 section properties share this pattern: store the new value, then, when it is not
        /// null, call its CopyData once for each current target, passing that target's matching
        /// section.
        /// </summary>
        [Notify]
        public BulkNetworkModel Network
        {
            get => _Network;
            set
            {
                _Network = value;
                // Assigning null clears the section and skips the loop, so the targets are not
                // touched.
                if (value != null)
                {
                    foreach (var target in _Targets)
                    {
                        // The getter reads the field stored just above, so this is the new model.
                        // With two imported targets, CopyData runs twice, once with each target's
                        // Network.
                        Network.CopyData(target.Network);
                    }
                }
            }
        }
        [Notify]
        public BulkWebServerModel WebServer
        {
            get => _WebServer;
            set
            {
                _WebServer = value;
                if (value != null)
                {
                    foreach (var target in _Targets)
                    {
                        WebServer.CopyData(target.WebServer);
                    }
                }
            }
        }
        [Notify]
        public BulkPhoneModel Phone
        {
            get => _Phone;
            set
            {
                _Phone = value;
                if (value != null)
                {
                    foreach (var target in _Targets)
                    {
                        Phone.CopyData(target.Phone);
                    }
                }
            }
        }
        [Notify]
        public BulkRtspServerModel RtspServer
        {
            get => _RtspServer;
            set
            {
                _RtspServer = value;
                if (value != null)
                {
                    foreach (var target in _Targets)
                    {
                        RtspServer.CopyData(target.RtspServer);
                    }
                }
            }
        }
        [Notify]
        public BulkPictureModel Picture
        {
            get => _Picture;
            set
            {
                _Picture = value;
                if (value != null)
                {
                    foreach (var target in _Targets)
                    {
                        Picture.CopyData(target.Picture);
                    }
                }
            }
        }
        [Notify]
        public BulkKeyboardModel Keyboard
        {
            get => _Keyboard;
            set
            {
                _Keyboard = value;
                if (value != null)
                {
                    foreach (var target in _Targets)
                    {
                        Keyboard.CopyData(target.Keyboard);
                    }
                }
            }
        }
        [Notify]
        public BulkSpeakerModel Speaker
        {
            get => _Speaker;
            set
            {
                _Speaker = value;
                if (value != null)
                {
                    foreach (var target in _Targets)
                    {
                        Speaker.CopyData(target.Speaker);
                    }
                }
            }
        }
        [Notify]
        public BulkMicrophoneModel Microphone
        {
            get => _Microphone;
            set
            {
                _Microphone = value;
                if (value != null)
                {
                    foreach (var target in _Targets)
                    {
                        Microphone.CopyData(target.Microphone);
                    }
                }
            }
        }
        [Notify]
        public BulkCameraModel Camera
        {
            get => _Camera;
            set
            {
                _Camera = value;
                if (value != null)
                {
                    foreach (var target in _Targets)
                    {
                        Camera.CopyData(target.Camera);
                    }
                }
            }
        }
        [Notify]
        public BulkDisplayModel Display
        {
            get => _Display;
            set
            {
                _Display = value;
                if (value != null)
                {
                    foreach (var target in _Targets)
                    {
                        Display.CopyData(target.Display);
                    }
                }
            }
        }

        [Notify]
        public BulkNtpClientModel NtpClient
        {
            get => _NtpClient;
            set
            {
                _NtpClient = value;
                if (value != null)
                {
                    foreach (var target in _Targets)
                    {
                        NtpClient.CopyData(target.NtpClient);
                    }
                }
            }
        }
        [Notify]
        public BulkSwitchesModel Switches
        {
            get => _Switches;
            set
            {
                _Switches = value;
                if (value != null)
                {
                    foreach (var target in _Targets)
                    {
                        Switches.CopyData(target.Switches);
                    }
                }
            }
        }
        [Notify]
        public BulkCardReaderModel CardReader
        {
            get => _CardReader;
            set
            {
                _CardReader = value;
                if (value != null)
                {
                    foreach (var target in _Targets)
                    {
                        CardReader.CopyData(target.CardReader);
                    }
                }
            }
        }
        [Notify]
        public BulkEmailModel Email
        {
            get => _Email;
            set
            {
                _Email = value;
                if (value != null)
                {
                    foreach (var target in _Targets)
                    {
                        Email.CopyData(target.Email);
                    }
                }
            }
        }
        [Notify]
        public BulkSyslogModel Syslog
        {
            get => _Syslog;
            set
            {
                _Syslog = value;
                if (value != null)
                {
                    foreach (var target in _Targets)
                    {
                        Syslog.CopyData(target.Syslog);
                    }
                }
            }
        }
        [Notify]
        public BulkAutoUpdateModel AutoUpdate
        {
            get => _AutoUpdate;
            set
            {
                _AutoUpdate = value;
                if (value != null)
                {
                    foreach (var target in _Targets)
                    {
                        AutoUpdate.CopyData(target.AutoUpdate);
                    }
                }
            }
        }
        [Notify]
        public BulkLicenseModel License
        {
            get => _License;
            set
            {
                _License = value;
                if (value != null)
                {
                    foreach (var target in _Targets)
                    {
                        License.CopyData(target.License);
                    }
                }
            }
        }

        /// <summary>
        /// State is the last section; CopyData and MergeValues handle it last as well.
        /// </summary>
        [Notify]
        public BulkStateModel State
        {
            get => _State;
            set
            {
                _State = value;
                if (value != null)
                {
                    foreach (var target in _Targets)
                    {
                        State.CopyData(target.State);
                    }
                }
            }
        }
        #endregion

        #region Public Constructors
        /// <summary>
        /// Field initializers run before this body, so _Targets is already an empty list here and
        /// every setter's loop runs zero times. These assignments only create the section models.
        /// Each model receives the value Terminal has at this moment, and this class sets it
        /// nowhere else.
        /// </summary>
        public BulkTerminalSettings()
        {
            Network = new BulkNetworkModel { Terminal = Terminal };
            WebServer = new BulkWebServerModel { Terminal = Terminal };
            Phone = new BulkPhoneModel { Terminal = Terminal };
            RtspServer = new BulkRtspServerModel { Terminal = Terminal };
            Picture = new BulkPictureModel { Terminal = Terminal };
            Keyboard = new BulkKeyboardModel { Terminal = Terminal };
            Speaker = new BulkSpeakerModel { Terminal = Terminal };
            Microphone = new BulkMicrophoneModel { Terminal = Terminal };
            Camera = new BulkCameraModel { Terminal = Terminal };
            Display = new BulkDisplayModel { Terminal = Terminal };
            NtpClient = new BulkNtpClientModel { Terminal = Terminal };
            Switches = new BulkSwitchesModel { Terminal = Terminal };
            CardReader = new BulkCardReaderModel { Terminal = Terminal };
            Email = new BulkEmailModel { Terminal = Terminal };
            Syslog = new BulkSyslogModel { Terminal = Terminal };
            AutoUpdate = new BulkAutoUpdateModel { Terminal = Terminal };
            License = new BulkLicenseModel { Terminal = Terminal };
            State = new BulkStateModel { Terminal = Terminal };
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Empties the target list without merging again, so the section models keep their last
        /// merged values. After MergeValues the list is the caller's own list, so that list is
        /// emptied too.
        /// </summary>
        public void RemoveAll()
        {
            _Targets.Clear();
        }
        /// <summary>
        /// Merges the current targets again, for example after Remove. When the list is empty,
        /// MergeValues returns at once and the section models stay as they were.
        /// </summary>
        public void RefreshAll()
        {
            MergeValues(_Targets);
        }
        #endregion
        /// <summary>
        /// Applies the single-target overload to each target in enumeration order. An empty
        /// sequence does nothing, and foreach throws on a null sequence.
        /// </summary>
        public void CopyData(IEnumerable<TerminalSettings> targets)
        {
            foreach (var target in targets)
            {
                CopyData(target);
            }
        }

        /// <summary>
        /// Each bulk section's CopyData receives the matching section of this one target. Null
        /// sections are skipped. The target is dereferenced for every non-null section, so it must
        /// not be null.
        /// </summary>
        public void CopyData(TerminalSettings target)
        {
            if (Network != null) Network.CopyData(target.Network);
            if (WebServer != null) WebServer.CopyData(target.WebServer);
            if (Phone != null) Phone.CopyData(target.Phone);
            if (RtspServer != null) RtspServer.CopyData(target.RtspServer);
            if (Picture != null) Picture.CopyData(target.Picture);
            if (Keyboard != null) Keyboard.CopyData(target.Keyboard);
            if (Speaker != null) Speaker.CopyData(target.Speaker);
            if (Microphone != null) Microphone.CopyData(target.Microphone);
            if (Camera != null) Camera.CopyData(target.Camera);
            if (Display != null) Display.CopyData(target.Display);
            if (NtpClient != null) NtpClient.CopyData(target.NtpClient);
            if (Switches != null) Switches.CopyData(target.Switches);
            if (CardReader != null) CardReader.CopyData(target.CardReader);
            if (Email != null) Email.CopyData(target.Email);
            if (Syslog != null) Syslog.CopyData(target.Syslog);
            if (AutoUpdate != null) AutoUpdate.CopyData(target.AutoUpdate);
            if (License != null) License.CopyData(target.License);
            if (State != null) State.CopyData(target.State);
        }

        #region Public Methods
        /// <summary>
        /// Import a terminal
        /// </summary>
        public void Import(TerminalSettings import)
        {
            // Wraps the single terminal in a one-item list and uses the list overload, so the
            // terminal is appended to the targets and everything is merged again. The wrapping
            // list always has one entry, so that overload's empty check never stops this call.
            Import(new List<TerminalSettings>() { import });
        }
        /// <summary>
        /// Import a list of terminals
        /// </summary>
        public void Import(List<TerminalSettings> import)
        {
            // A null or empty list returns at once: the targets are unchanged and no merge runs.
            if (import == null || import.Count == 0)
            {
                return;
            }
            // AddRange does not check for duplicates. Importing the same instance twice lists it
            // twice, and later merges then include its values twice.
            _Targets.AddRange(import);

            // Merges all targets, not just the new ones. With two terminals already present and
            // one imported, each section merges three models.
            MergeValues(_Targets);
        }

        /// <summary>
        /// Initialized at its declaration so the list exists before the constructor body runs.
        /// MergeValues can later replace it with a list supplied by the caller.
        /// </summary>
        private List<TerminalSettings> _Targets = new List<TerminalSettings>();
        #endregion


        #region Public Methods
        /// <summary>
        /// Merge values from a list of terminal settings
        /// Consolidate values that are not the same
        /// </summary>
        public void MergeValues(List<TerminalSettings> collection)
        {
            // Returns early on null or empty, and _Targets stays as it was. Passing an empty list
            // therefore does not clear the targets.
            if (collection == null || collection.Count == 0)
            {
                return;
            }

            // Stores the reference, not a copy. From then on, Import, Remove and RemoveAll change
            // the caller's list as well. When Import or RefreshAll call this, the list is assigned
            // to itself.
            _Targets = collection;

            // Each section gets a list built in collection order and passed to that section's
            // MergeValues. For three terminals, Network.MergeValues receives three NetworkModel
            // items, first terminal first. Unlike CopyData, the section properties are not
            // null-checked here, and every collection item is dereferenced, so items must not be
            // null.
            var networks = new List<NetworkModel>();
            foreach (var item in collection)
            {
                networks.Add(item.Network);
            }
            Network.MergeValues(networks);

            var webservers = new List<WebServerModel>();
            foreach (var item in collection)
            {
                webservers.Add(item.WebServer);
            }
            WebServer.MergeValues(webservers);

            // The same gather-then-merge step repeats for each of the remaining sections in the
            // property order. Each pass walks the whole collection again, so an n-terminal merge
            // reads n items per section.
            var phones = new List<PhoneModel>();
            foreach (var item in collection)
            {
                phones.Add(item.Phone);
            }
            Phone.MergeValues(phones);

            var rtspservers = new List<RtspServerModel>();
            foreach (var item in collection)
            {
                rtspservers.Add(item.RtspServer);
            }
            RtspServer.MergeValues(rtspservers);

            var pictures = new List<PictureModel>();
            foreach (var item in collection)
            {
                pictures.Add(item.Picture);
            }
            Picture.MergeValues(pictures);

            var keyboards = new List<KeyboardModel>();
            foreach (var item in collection)
            {
                keyboards.Add(item.Keyboard);
            }
            Keyboard.MergeValues(keyboards);

            var speakers = new List<SpeakerModel>();
            foreach (var item in collection)
            {
                speakers.Add(item.Speaker);
            }
            Speaker.MergeValues(speakers);

            var microphones = new List<MicrophoneModel>();
            foreach (var item in collection)
            {
                microphones.Add(item.Microphone);
            }
            Microphone.MergeValues(microphones);

            var cameras = new List<CameraModel>();
            foreach (var item in collection)
            {
                cameras.Add(item.Camera);
            }
            Camera.MergeValues(cameras);

            var displays = new List<DisplayModel>();
            foreach (var item in collection)
            {
                displays.Add(item.Display);
            }
            Display.MergeValues(displays);

            // NtpClient, Switches, CardReader, Email, Syslog, AutoUpdate, License and State follow
            // the same pattern. The list types are the non-bulk section models held by
            // TerminalSettings.
            var ntpclients = new List<NtpClientModel>();
            foreach (var item in collection)
            {
                ntpclients.Add(item.NtpClient);
            }
            NtpClient.MergeValues(ntpclients);

            var switches = new List<SwitchesModel>();
            foreach (var item in collection)
            {
                switches.Add(item.Switches);
            }
            Switches.MergeValues(switches);

            var cardreaders = new List<CardReaderModel>();
            foreach (var item in collection)
            {
                cardreaders.Add(item.CardReader);
            }
            CardReader.MergeValues(cardreaders);

            var emails = new List<EmailModel>();
            foreach (var item in collection)
            {
                emails.Add(item.Email);
            }
            Email.MergeValues(emails);

            var syslogs = new List<SyslogModel>();
            foreach (var item in collection)
            {
                syslogs.Add(item.Syslog);
            }
            Syslog.MergeValues(syslogs);

            var autoupdates = new List<AutoUpdateModel>();
            foreach (var item in collection)
            {
                autoupdates.Add(item.AutoUpdate);
            }
            AutoUpdate.MergeValues(autoupdates);

            var licenses = new List<LicenseModel>();
            foreach (var item in collection)
            {
                licenses.Add(item.License);
            }
            License.MergeValues(licenses);

            var states = new List<StateModel>();
            foreach (var item in collection)
            {
                states.Add(item.State);
            }
            State.MergeValues(states);
        }
        /// <summary>
        /// Remove a terminal
        /// </summary>
        public void Remove(TerminalSettings instance)
        {
            // List.Remove drops only the first item equal to instance and does nothing if none
            // matches; a duplicate import stays listed once more. No merge runs here, so the
            // section models still show the removed terminal until RefreshAll or another merge.
            _Targets.Remove(instance);
        }
        #endregion
    }
}
