using BridaRex.Notification;
using HeliosLibrary.Attributes;
using System;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HeliosLibrary.Models.TerminalSettings
{
    /// <summary>
    /// Audio model object for phones
    /// </summary>
    public class PhoneAudioModel : BaseTerminalSettingsModel
    {
        /// <summary>
        /// Type of audio codec 0
        /// </summary>
        [Notify]
        public PhoneAudioCodecModel Codec0 { get; set; }

        /// <summary>
        /// Type of audio codec 1
        /// </summary>
        [Notify]
        public PhoneAudioCodecModel Codec1 { get; set; }

        /// <summary>
        /// Type of audio codec 2
        /// </summary>
        [Notify]
        public PhoneAudioCodecModel Codec2 { get; set; }

        /// <summary>
        /// Type of audio codec 3
        /// </summary>
        [Notify]
        public PhoneAudioCodecModel Codec3 { get; set; }

        /// <summary>
        ///  Audio buffer jitter
        /// </summary>
        [Notify]
        [INIDescriptor("audio", "jitter_delay", 4)]
        [Default(1)]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 4, RangeBoundaryType.Inclusive)]
        public int JitterComp { get; set; }

        /// <summary>
        /// DSCP QOS Value
        /// </summary>
        [Notify]
        [INIDescriptor("audio", "dscp", 5)]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 255, RangeBoundaryType.Inclusive)]
        [Default(0)]
        public int Dscp { get; set; }

        /// <summary>
        /// Copies the data to the target.
        /// </summary>
        /// <param name="targets">The targets.</param>
        public void CopyData(List<PhoneAudioModel> targets)
        {
            // An empty list copies nothing, and a null list throws.
            foreach (PhoneAudioModel target in targets)
            {
                CopyData(target);
            }
        }

        /// <summary>
        /// Copies the data.
        /// </summary>
        /// <param name="target">The target.</param>
        public void CopyData(PhoneAudioModel target)
        {
            // The codec objects are never replaced, only copied into, so the target keeps its own
            // codec instances and a null codec on either side throws.
            Codec0.CopyData(target.Codec0);
            Codec1.CopyData(target.Codec1);
            Codec2.CopyData(target.Codec2);
            Codec3.CopyData(target.Codec3);

            target.JitterComp = JitterComp;
            target.Dscp = Dscp;
        }

        public PhoneAudioModel()
        {
            // Terminal is read from this object while it is still being constructed, so each codec
            // gets whatever value Terminal holds at this point, not a value assigned after
            // construction.
            Codec0 = new PhoneAudioCodecModel() { Terminal = this.Terminal };
            Codec1 = new PhoneAudioCodecModel() { Terminal = this.Terminal };
            Codec2 = new PhoneAudioCodecModel() { Terminal = this.Terminal };
            Codec3 = new PhoneAudioCodecModel() { Terminal = this.Terminal };
            // These match the Default attributes, so a new model already holds the values the INI
            // defaults describe.
            JitterComp = 1;
            Dscp = 0;

            //Specify codecs in order
            Codec0.Type = 1;
            Codec1.Type = 2;
        }
    }
}
