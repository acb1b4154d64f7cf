/*
 * Holds a terminal's auto-update settings: one server address string plus three nested sub-models
 * for firmware, configuration and display data. CopyData pushes this instance's values onto one or
 * many targets, assigning the address directly and handing each sub-model to its own CopyData. The
 * constructor creates all three sub-models, so CopyData can reach them on a freshly built source
 * or target.
 */
using System.Collections.Generic;

using HeliosLibrary.Attributes;
using HeliosLibrary.Models.Validation;
using HeliosLibrary.Models.Validation.Validators;

using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

using BridaRex.Notification;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class AutoUpdateModel : BaseTerminalSettingsModel
    {
        [INIDescriptor("update", "server_addr", 0)]
        [Default("")]
        [StringLengthValidator(0, 255)]
        [_db_validator_domain_name()]
        [Notify]
        public string TftpServerAddress { get; set; }

        [Notify]
        public AutoUpdateFirmwareModel Firmware { get; set; }
        [Notify]
        public AutoUpdateConfigurationModel Configuration { get; set; }
        [Notify]
        public AutoUpdateDisplayDataModel DisplayData { get; set; }

        /// <summary>
        /// Applies the single-target CopyData to each target in list order; a null list throws when
        /// enumerated.
        /// </summary>
        public void CopyData(List<AutoUpdateModel> targets)
        {
            foreach (AutoUpdateModel target in targets)
            {
                this.CopyData(target);
            }
        }

        public void CopyData(AutoUpdateModel target)
        {
            target.TftpServerAddress = this.TftpServerAddress;
            // Sub-models are copied into the target's existing instances rather than replaced, so
            // the target keeps its own objects.
            this.Firmware.CopyData(target.Firmware);
            this.Configuration.CopyData(target.Configuration);
            this.DisplayData.CopyData(target.DisplayData);
        }

        // Constructor
        public AutoUpdateModel()
        {                                 
            this.TftpServerAddress = "";

            // Each sub-model receives the Terminal value this instance holds at the moment the
            // constructor runs.
            this.Firmware = new AutoUpdateFirmwareModel()
            {
                Terminal = Terminal
            };
            this.Configuration = new AutoUpdateConfigurationModel()
            {
                Terminal = Terminal
            };
            this.DisplayData = new AutoUpdateDisplayDataModel()
            {
                Terminal = Terminal
            };
        }
    }
}
