/*
 * Holds a terminal's RTSP server settings: an enable flag and an optional authorized client
 * address, both mapped to the ini section "stream", plus nested audio and video models. The
 * constructor sets the same defaults that the Default attributes name and creates both nested
 * models. CopyData writes every value into another instance and hands the nested parts to their
 * own CopyData.
 */
using HeliosLibrary.Attributes;
using HeliosLibrary.Models.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Collections.Generic;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class RtspServerModel : BaseTerminalSettingsModel
    {
        private bool _Enabled;
        /// <summary>
        /// Empty by default; any length from 0 to 255 passes the length check.
        /// </summary>
        private string _AuthorizedClientAddress;

        #region Properties
        /// <summary>
        /// Get or set a value indicating whether the RTSP server is enabled
        /// </summary>
        [BridaRex.Notification.Notify]
        [INIDescriptor("stream", "rtsp_enable", 0)]
        [Default(false)]
        public bool Enabled
        {
            get { return _Enabled; }
            set
            {
                _Enabled = value;
            }
        }

        /// <summary>
        /// Get or set the IP address of an authorized client to use the RTSP server (not mandatory)
        /// </summary>
        [BridaRex.Notification.Notify]
        [INIDescriptor("stream", "rtsp_allow_ip", 1)]
        [StringLengthValidator(0, 255)]
        [Default("")]
        [_db_validator_ipaddr_null]
        public string AuthorizedClientAddress
        {
            get { return _AuthorizedClientAddress; }
            set { _AuthorizedClientAddress = value; }
        }

        /// <summary>
        /// Auto-properties with no backing field; CopyData calls into both, so they must be set on
        /// this instance and on every target.
        /// </summary>
        [BridaRex.Notification.Notify]
        public RtspServerAudioModel Audio
        {
            get;
            set;
        }

        [BridaRex.Notification.Notify]
        public RtspServerVideoModel Video
        {
            get;
            set;
        }

        #endregion

        #region Import / Export

        /// <summary>
        /// Copies into each list entry in order; an empty list changes nothing.
        /// </summary>
        public void CopyData(List<RtspServerModel> targets)
        {
            foreach (RtspServerModel target in targets)
            {
                CopyData(target);
            }
        }

        public void CopyData(RtspServerModel target)
        {
            // Unlike the bulk picture model, each value is copied without a null check, since none
            // of them is nullable here.
            target.Enabled = Enabled;
            target.AuthorizedClientAddress = AuthorizedClientAddress;

            Audio.CopyData(target.Audio);
            Video.CopyData(target.Video);
        }

        #endregion

        public RtspServerModel()
        {
            this.Enabled = false;
            this.AuthorizedClientAddress = "";
            // Each nested model takes the Terminal value this instance holds at the moment it is
            // constructed.
            this.Audio = new RtspServerAudioModel() { Terminal = this.Terminal };
            this.Video = new RtspServerVideoModel() { Terminal = this.Terminal };
        }
    }
}
