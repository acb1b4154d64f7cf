using System.Collections.Generic;
using BridaRex.Notification;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using HeliosLibrary.Models.Validation.Validators;
using HeliosLibrary.Attributes;

namespace HeliosLibrary.Models.TerminalSettings
{
    /// <summary>
    /// Class to model the Terminal SettingsPhone Video Codec settings
    /// </summary>
    public class PhoneVideoCodecModel : BaseTerminalSettingsModel
    {
        /// <summary>
        /// The codec choice of the phone video settings
        /// </summary>
        private int _Type;

        /// <summary>
        /// Indicated which codec setting to use
        /// </summary>
        [RangeValidator(0, RangeBoundaryType.Inclusive, 4, RangeBoundaryType.Inclusive)]
        [INIDescriptor("video", "codec_choice_%", 0)]
        [Default(0)]
        public int Type
        {
            // Stores the raw value without checking it; the 0 to 4 range is enforced only when the
            // model is validated, so an out-of-range value can sit here until then.
            get { return _Type; }
            set { _Type = value; }
        }

        /// <summary>
        /// Copy the loaded properties of this Phone Video Codec Model to the target configs.
        /// </summary>
        /// <param name="targets">The Phone Video Codec Models of the target configs</param>
        public void CopyData(List<PhoneVideoCodecModel> targets)
        {
            // Go through all the targets since we don't know how many there will be
            foreach (PhoneVideoCodecModel target in targets)
            {
                // Each target is written in list order, and every one ends up with this model's
                // Type.
                this.CopyData(target);
            }
        }

        /// <summary>
        /// Copy the loaded properties of this Phone Video Codec Model to the target config.
        /// The target config, and contains the value of this.
        /// </summary>
        /// <param name="target">The Phone Video Codec Model of the target config</param>
        public void CopyData(PhoneVideoCodecModel target)
        {
            // The target's own Type is overwritten with no comparison, whatever value it held
            // before.
            target.Type = this.Type;
        }

        /// <summary>
        /// Creates a new instance of a Phone Video Codec Model class
        /// </summary>
        public PhoneVideoCodecModel()
        {
            // Matches the Default(0) attribute, so a new model and a defaulted one agree.
            this.Type = 0;
        }
    }
}
