/*
 * Holds the terminal's auto-update settings: an enable flag, a filename prefix and a period, each
 * tagged through INIDescriptor with the section "update", a key and a number, plus a default and
 * validation limits. The constructor sets the same values that the Default attributes declare.
 * CopyData copies this instance's three values onto one target, or onto each target of a list in
 * list order.
 */
using System.Collections.Generic;
using HeliosLibrary.Attributes;
using HeliosLibrary.Models.TerminalSettings;
using HeliosLibrary.Models.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class AutoUpdateConfigurationModel : BaseTerminalSettingsModel
    {
        [INIDescriptor("update", "cfg_enable", 4)]
        [Default(false)]
        public bool Enabled { get; set; }

        [INIDescriptor("update", "cfg_prefix", 6)]
        [_db_validator_filename]
        [StringLengthValidator(0, 128)]
        [Default("/")]
        public string FilenamePrefix { get; set; }
        
        [INIDescriptor("update", "cfg_period", 5)]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 360, RangeBoundaryType.Inclusive)]
        [Default(0)]
        public int Period { get; set; }


        public void CopyData(List<AutoUpdateConfigurationModel> targets)
        {
            foreach (AutoUpdateConfigurationModel tmp in targets)
            {
                CopyData(tmp);
            }
        }

        public void CopyData(AutoUpdateConfigurationModel target)
        {
            target.Enabled        = Enabled;
            target.FilenamePrefix = FilenamePrefix;
            target.Period         = Period;
        }


        public AutoUpdateConfigurationModel()
        {
            Enabled        = false;
            FilenamePrefix = "/";
            Period         = 0;
        }
    }
}
