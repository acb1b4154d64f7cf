/*
 * Holds one terminal's H.263+ video settings as four plain integers, each with a default, an
 * allowed range and an INIDescriptor attribute. CopyData overwrites another model's four values
 * with this one's.
 */
using _db_validator_ATTRIBUTE = HeliosLibrary.Models.Validation.Validators;
using _MSE_VALIDATOR_ATTRIBUTE = Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using _HELIOS_ATTRIBUTE = HeliosLibrary.Attributes;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using BridaRex.Notification;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Xml.Serialization;

namespace HeliosLibrary.Models.TerminalSettings
{
    [Notify]
    public class PhoneVideoh263PlusModel : BaseTerminalSettingsModel {
        /// <summary>
        /// The allowed range is 0 to 2 inclusive, and the constructor sets the default 1 named
        /// here.
        /// </summary>
        [_HELIOS_ATTRIBUTE.INIDescriptor("","", 0)]
        [_HELIOS_ATTRIBUTE.Default(1)]
        [_MSE_VALIDATOR_ATTRIBUTE.RangeValidator(0, RangeBoundaryType.Inclusive, 2, RangeBoundaryType.Inclusive)]
        public int Framerate { get; set; }
        [_HELIOS_ATTRIBUTE.Default(2)]
        [_HELIOS_ATTRIBUTE.INIDescriptor("", "", 0)]
        [_MSE_VALIDATOR_ATTRIBUTE.RangeValidator(0, RangeBoundaryType.Inclusive, 3, RangeBoundaryType.Inclusive)]
        public int Resolution { get; set; }
        [_HELIOS_ATTRIBUTE.Default(4)]
        [_HELIOS_ATTRIBUTE.INIDescriptor("", "", 0)]
        [_MSE_VALIDATOR_ATTRIBUTE.RangeValidator(0, RangeBoundaryType.Inclusive, 8, RangeBoundaryType.Inclusive)]
        public int Bitrate { get; set; }
        /// <summary>
        /// Of the four properties, only this one has non-empty INIDescriptor arguments.
        /// </summary>
        [_HELIOS_ATTRIBUTE.INIDescriptor("video", "payloadtype_h263p", 11)]
        [_HELIOS_ATTRIBUTE.Default(98)]
        [_db_validator_ATTRIBUTE._db_validator_PAYLOADTYPE(96, RangeBoundaryType.Inclusive, 127, RangeBoundaryType.Inclusive)]
        public int PayloadType { get; set; }

        public void CopyData(List<PhoneVideoh263PlusModel> targets)
        {
            foreach (var t in targets)
                CopyData(t);
        }
        
        /// <summary>
        /// All four values are copied every time, unlike the bulk model's CopyData, which skips
        /// values it does not hold.
        /// </summary>
        public void CopyData(PhoneVideoh263PlusModel target)
        {
            target.Framerate = Framerate;
            target.Resolution = Resolution;
            target.Bitrate = Bitrate;
            target.PayloadType = PayloadType;
        }

        public PhoneVideoh263PlusModel()
        {
            // These assignments match the Default attributes above each property.
            Framerate = 1;
            Resolution = 2;
            Bitrate = 4;
            PayloadType = 98;
        }
    }
}
