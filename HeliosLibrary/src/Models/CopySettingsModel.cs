/*
 * Holds nineteen boolean flags, one per settings area, and the constructor sets each of them to
 * true, so a new instance starts with every area selected. Callers that want only some areas must
 * clear the rest themselves. Each flag carries the Notify attribute, and the class derives from
 * ModelBase.
 */
using BraviRo;
using BridaRex.Notification;

namespace HeliosLibrary.Models
{
    /// <summary> CopySettingsModel </summary>
    public class CopySettingsModel : ModelBase
    {
        /// <summary>
        /// The constructor has no parameters and uses no other state, so every instance starts with
        /// all nineteen flags on. Keep this list in step with the properties below: a flag added
        /// there but not here starts as false.
        /// </summary>
        public CopySettingsModel()
        {
            PhoneBook = true;
            Themes = true;
            Web = true;
            Phone = true;
            RtspServer = true;
            Picture = true;
            Keyboard = true;
            Audio = true;
            Camera = true;
            Display = true;
            NtpClient = true;
            Switches = true;
            CardReader = true;
            Email = true;
            SysLog = true;
            AutoUpdate = true;
            UserSounds = true;
            Advertisment = true;
            ElectronicTags = true;
        }

        #region INotifiers

        /// <summary>
        /// The properties are declared in alphabetical order while the constructor uses its own
        /// order; neither order affects behaviour, since each flag is independent.
        /// </summary>
        [Notify]
        public bool Advertisment { get; set; }

        [Notify]
        public bool Audio { get; set; }

        [Notify]
        public bool AutoUpdate { get; set; }

        [Notify]
        public bool Camera { get; set; }

        [Notify]
        public bool CardReader { get; set; }

        [Notify]
        public bool Display { get; set; }

        [Notify]
        public bool ElectronicTags { get; set; }

        [Notify]
        public bool Email { get; set; }

        [Notify]
        public bool Keyboard { get; set; }

        [Notify]
        public bool NtpClient { get; set; }
        
        [Notify]
        public bool Phone { get; set; }

        [Notify]
        public bool PhoneBook { get; set; }

        [Notify]
        public bool Picture { get; set; }

        [Notify]
        public bool RtspServer { get; set; }

        [Notify]
        public bool Switches { get; set; }

        [Notify]
        public bool SysLog { get; set; }

        [Notify]
        public bool Themes { get; set; }

        [Notify]
        public bool UserSounds { get; set; }

        [Notify]
        public bool Web { get; set; }

        #endregion
    }
}
