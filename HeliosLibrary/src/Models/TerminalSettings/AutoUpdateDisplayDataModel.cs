/*
 * Holds a second pair of auto-update settings under the "update" section: an enable flag and a
 * filename prefix. It has the same defaults, length limit and filename check as the configuration
 * model, but no period. CopyData copies both values onto one target, or onto each target of a
 * list.
 */
using System.Collections.Generic;
using HeliosLibrary.Attributes;
using HeliosLibrary.Models.TerminalSettings;
using HeliosLibrary.Models.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class AutoUpdateDisplayDataModel : BaseTerminalSettingsModel
    {
        [Default(false)]
        [INIDescriptor("update", "dda_enable", 7)]
        public bool Enabled { get; set; }

        /// <summary>
        /// The length check allows 0 to 128 characters, so an empty prefix passes it.
        /// </summary>
        [StringLengthValidator(0, 128)]
        [Default("/")]
        [_db_validator_filename]
        [INIDescriptor("update", "dda_prefix", 8)]
        public string FilenamePrefix { get; set; }

        public void CopyData(List<AutoUpdateDisplayDataModel> targets)
        {
            foreach (AutoUpdateDisplayDataModel tmp in targets)
            {
                CopyData(tmp);
            }
        }

        public void CopyData(AutoUpdateDisplayDataModel target)
        {
            target.Enabled        = Enabled;
            target.FilenamePrefix = FilenamePrefix;
        }


        public AutoUpdateDisplayDataModel()
        {
            Enabled        = false;
            FilenamePrefix = "/";
        }
    }
}
