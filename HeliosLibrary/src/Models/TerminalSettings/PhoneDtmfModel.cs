/*
 * Holds a terminal's DTMF settings: a send mode limited to 0 through 3, and six flags for sending
 * and receiving over audio, RTP and SIP, each tied to an INI section and key. The values can be
 * copied onto one or many other instances.
 */
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using BridaRex.Notification;
using HeliosLibrary.Attributes;

namespace HeliosLibrary.Models.TerminalSettings
{
    [Notify]
    public class PhoneDtmfModel : BaseTerminalSettingsModel
    {
        /// <summary>
        /// The validator accepts 0 to 3 inclusive; unlike the flags below, this value is stored
        /// under the opt section rather than dtmf.
        /// </summary>
        [RangeValidator(0, RangeBoundaryType.Inclusive, 3, RangeBoundaryType.Inclusive)]
        [Default(0)]
        [INIDescriptor("opt", "send_dtmf", 8)]
        public int SendMode { get; set; }
        [Default(false)]
        [INIDescriptor("dtmf", "send_audio", 0)]
        public bool SendInAudio { get; set; }
        [Default(true)]
        [INIDescriptor("dtmf", "send_rtp", 1)]
        public bool SendInRtp { get; set; }
        [Default(false)]
        [INIDescriptor("dtmf", "send_sip", 2)]
        public bool SendInSip { get; set; }
        [Default(true)]
        [INIDescriptor("dtmf", "recv_audio", 3)]
        public bool ReceiveFromAudio { get; set; }
        [Default(true)]
        [INIDescriptor("dtmf", "recv_rtp", 4)]
        public bool ReceiveFromRtp { get; set; }
        [Default(true)]
        [INIDescriptor("dtmf", "recv_sip", 5)]
        public bool ReceiveFromSip { get; set; }

        /// <summary>
        /// An empty list copies nothing; otherwise each target, in list order, receives every value
        /// from this instance.
        /// </summary>
        public void CopyData(List<PhoneDtmfModel> targets)
        {
            foreach (PhoneDtmfModel target in targets)
            {
                CopyData(target);
            }
        }

        /// <summary>
        /// Overwrites all seven settings on the target and leaves this instance unchanged.
        /// </summary>
        public void CopyData(PhoneDtmfModel target)
        {
            target.SendMode = this.SendMode;
            target.SendInAudio = this.SendInAudio;
            target.SendInRtp = this.SendInRtp;
            target.SendInSip = this.SendInSip;
            target.ReceiveFromAudio = this.ReceiveFromAudio;
            target.ReceiveFromRtp = this.ReceiveFromRtp;
            target.ReceiveFromSip = this.ReceiveFromSip;
        }

        /// <summary>
        /// These starting values repeat the Default attributes above, so a new instance already
        /// matches its declared defaults.
        /// </summary>
        public PhoneDtmfModel()
        {
            SendMode = 0;
            SendInAudio = false;
            SendInRtp = true;
            SendInSip = false;
            ReceiveFromAudio = true;
            ReceiveFromRtp = true;
            ReceiveFromSip = true;
        }
    }
}
