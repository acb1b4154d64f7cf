/*
 * Holds a terminal's license state (a validity flag, a remaining-time count and a features bit
 * word) and copies that state onto other instances of the same model.
 */
using System;
using System.Collections.Generic;
using HeliosLibrary.Attributes;
using BridaRex;
using PostSharp.Aspects;
using PostSharp.Reflection;
using BridaRex.Notification;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using HeliosLibrary.Services;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class StateLicenseModel : BaseTerminalSettingsModel
    {
        [Notify]
        [INIDescriptor(null, null)]
        [Default(false)]
        public bool KeyValid { get; set; }
        [Notify]
        [RangeValidator(0, RangeBoundaryType.Inclusive, Int32.MaxValue, RangeBoundaryType.Inclusive)]
        [INIDescriptor(null, null)]
        [Default(0)]
        public int RamainingTime { get; set; }
        [Notify]
        [RangeValidator(0, RangeBoundaryType.Inclusive, uint.MaxValue, RangeBoundaryType.Inclusive)]
        [INIDescriptor(null, null)]
        [Default(0)]
        public uint FeaturesWord { get; set; }

        /// <summary>
        /// Applies the single-target copy to each list entry in order; an empty list changes
        /// nothing.
        /// </summary>
        public void CopyData(List<StateLicenseModel> targets)
        {
            foreach (var item in targets)
            {
                CopyData(item);
            }
        }
        /// <summary>
        /// Overwrites all three license properties of the target with this instance's values; no
        /// other members of the target are touched here.
        /// </summary>
        public void CopyData(StateLicenseModel target)
        {
            target.KeyValid = KeyValid;
            target.RamainingTime = RamainingTime;
            target.FeaturesWord = FeaturesWord;
        }


        /// <summary>
        /// Sets the same starting values named in the [Default] arguments: false, 0 and 0.
        /// </summary>
        public StateLicenseModel()
		{
			KeyValid = false;
			RamainingTime = 0;
			FeaturesWord = 0;
		}
    }
}
