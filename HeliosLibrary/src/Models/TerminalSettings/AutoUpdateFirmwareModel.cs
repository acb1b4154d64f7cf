/*
 * Holds the firmware auto-update terminal settings, each tagged with an update INI section key and
 * guarded by validators. The constructor assigns the values the Default attributes declare, and
 * CopyData pushes this instance's values onto other models.
 */
using HeliosLibrary.Attributes;
using HeliosLibrary.Models.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Collections.Generic;


namespace HeliosLibrary.Models.TerminalSettings
{
    public class AutoUpdateFirmwareModel : BaseTerminalSettingsModel
    {
        #region Enabled

        [INIDescriptor("update", "fw_enable", 1)]
        [Default(false)]
        public bool Enabled { get; set; }

        #endregion Enabled

        #region Time

        [INIDescriptor("update", "fw_time", 2)]
        [_db_validator_daytime]
        [Default("02:00")]
        [StringLengthValidator(0, 5)]
        public string Time { get; set; }

        #endregion Time

        #region FilenamePrefix

        [INIDescriptor("update", "fw_prefix", 3)]
        [StringLengthValidator(0, 128)]
        [_db_validator_filename]
        [Default("/")]
        public string FilenamePrefix { get; set; }

        #endregion FilenamePrefix

        /// <summary>
        /// Runs the single-target overload on each element in order; a null list or null element
        /// throws NullReferenceException.
        /// </summary>
        public void CopyData(List<AutoUpdateFirmwareModel> targets)
        {
            foreach (var t in targets)
            {
                CopyData(t);
            }
        }

        public void CopyData(AutoUpdateFirmwareModel target)
        {
            target.Enabled = this.Enabled;
            target.FilenamePrefix = this.FilenamePrefix;
            target.Time = this.Time;
        }

        /// <summary>
        /// Matches the Default attributes, so a new model starts disabled at 02:00 with prefix /.
        /// </summary>
        public AutoUpdateFirmwareModel()
            : base()
        {

            Enabled = false;
            FilenamePrefix = "/";
            Time = "02:00";
        }
    }
}
