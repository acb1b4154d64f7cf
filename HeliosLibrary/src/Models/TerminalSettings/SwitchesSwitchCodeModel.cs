/*
 * Holds one switch code entry: a code string, an access mode and a time profile index. Attributes
 * supply the validation limits, defaults and INI mappings for each value. The code and access mode
 * can be copied to other entries.
 */
using HeliosLibrary.Attributes;
using HeliosLibrary.Models.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Collections.Generic;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class SwitchesSwitchCodeModel : BaseTerminalSettingsModel

    {
        public void CopyData(List<SwitchesSwitchCodeModel> targets)
        {
            foreach(var target in targets)
            {
                CopyData(target);
            }
        }

        /// <summary>
        /// Only Code and AccessMode are copied. The target's Profile and ProfileRef stay as they
        /// are.
        /// </summary>
        public void CopyData(SwitchesSwitchCodeModel target)
        {
            target.Code = Code;
            target.AccessMode = AccessMode;
        }

        public SwitchesSwitchCodeModel()
        {
            Code = "";
            AccessMode = 0;
            // -1 is the lower bound of the Profile range and sits below the first profile index,
            // 0.
            Profile = -1;
        }
        /// <summary>
        /// Uses the same INIDescriptor arguments as Profile.
        /// </summary>
        [INIDescriptor("lock%", "cal_%", 29)]
        public TimeProfileModel ProfileRef { get; set; }

        [_db_validator_numcode]
        [INIDescriptor("lock%","pwd_%",9)]
        [StringLengthValidator(0, 15)]
        [Default("")]
        public string Code { get; set; }

        /**
         * 0     (IAC alone)
         * 1     (Code alone)
         * 2     (Code or IAC)*/
        [RangeValidator(0, RangeBoundaryType.Inclusive, 2, RangeBoundaryType.Inclusive)]
        [Default(0)]
        [INIDescriptor("lock%", "access_%", 19)]
        public int AccessMode { get; set; }
        /// <summary>
        /// -1 
        /// 0 to (Max value) - Defined in the switch settings tab
        /// </summary>
        [Default(-1)]
        [RangeValidator(-1, RangeBoundaryType.Inclusive, 19, RangeBoundaryType.Inclusive)]        
        [INIDescriptor("lock%", "cal_%", 29)]
        public int Profile { get; set; }

    }
}
