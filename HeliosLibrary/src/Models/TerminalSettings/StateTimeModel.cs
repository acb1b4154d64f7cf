/*
 * Carries three time readings: LocalTime and UpTime as strings that must convert to uint, and
 * UtcTime as a uint. Their INIDescriptor entries have an empty section, an empty key and the
 * number 0. CopyData copies all three values onto one target, or onto each target of a list.
 */
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using HeliosLibrary.Attributes;
using HeliosLibrary.Models.TerminalSettings;


namespace HeliosLibrary.Models.TerminalSettings
{
    public class StateTimeModel : BaseTerminalSettingsModel
    {
        [INIDescriptor("", "", 0)]
        [TypeConversionValidator(typeof(uint))]
        [Default(0)]
        public string LocalTime { get; set; }

        [INIDescriptor("", "", 0)]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 0xffffffff, RangeBoundaryType.Inclusive)]
        [Default(0)]
        public uint UtcTime { get; set; }

        [INIDescriptor("", "", 0)]
        [TypeConversionValidator(typeof(uint))]
        [Default(0)]
        public string UpTime { get; set; }


        public void CopyData(List<StateTimeModel> targets)
        {
            foreach (StateTimeModel tmp in targets)
            {
                CopyData(tmp);
            }
        }

        public void CopyData(StateTimeModel target)
        {
            target.LocalTime = LocalTime;
            target.UtcTime   = UtcTime;
            target.UpTime    = UpTime;
        }

        public StateTimeModel()
        {
            LocalTime = "";
            UtcTime = 0;
            UpTime  = "";
        }
    }
}
