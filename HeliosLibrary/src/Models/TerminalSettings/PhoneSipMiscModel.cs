using System.Collections.Generic;
using Attributes = HeliosLibrary.Attributes;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.Contracts;
using BridaRex.Notification;
using HeliosLibrary.Attributes;

namespace HeliosLibrary.Models.TerminalSettings
{
    /// <summary>
    /// Holds one phone's SIP keep-alive flag, which is mapped to send_keepalive in the sip section
    /// of the INI.
    /// </summary>
    public class PhoneSipMiscModel : BaseTerminalSettingsModel
    {
        #region Properties

        #region KeepAlive

        [Notify]
        private bool _KeepAlive;
        [INIDescriptor("sip", "send_keepalive", 13)]//KeepAlive
        [Default(false)]
        public bool KeepAlive
        {
            get { return _KeepAlive; }
            set { _KeepAlive = value; }
        }

        #endregion

        #endregion

        /// <summary>
        /// Copy data to the targetting models. This would be a bulk edit type thing
        /// </summary>
        /// <param name="targets"></param>
        public void CopyData(List<PhoneSipMiscModel> targets)
        {
            // Each item receives this model's flag, so every target ends up with the same value.
            foreach (var item in targets)
            {
                CopyData(item);
            }
        }
        /// <summary>
        /// Copy data to the targetting model. This would be a bulk edit type thing
        /// </summary>
        /// <param name="target"></param>
        public void CopyData(PhoneSipMiscModel target)
        {
            // The flag is a plain bool with no "mixed" state, so it is always copied, even when
            // false.
            target.KeepAlive = KeepAlive;
        }

        public PhoneSipMiscModel()
        {
            // Matches the Default(false) attribute so that a new model and the declared default
            // agree.
            KeepAlive = false;
        }
    }
}
