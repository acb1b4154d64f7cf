/*
 * Holds one terminal's license key, which starts as an empty string, and copies it unchanged onto
 * one or many other LicenseModel instances during bulk editing.
 */
using System.Collections.Generic;

using HeliosLibrary.Attributes;
using HeliosLibrary.Models.Validation;
using HeliosLibrary.Models.Validation.Validators;
using HeliosLibrary.Resources;

using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

using BridaRex.Notification;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class LicenseModel : BaseTerminalSettingsModel
    {
        [_db_validator_lickey()]
        [Notify]
        [INIDescriptor("opt", "lic_key", 22)]
        [Default("")]
        [StringLengthValidator(0, 64)]
        public string Key { get; set; }

        #region Methods used in Bulk Editing Dialog
        /// <summary>
        /// Targets are processed in list order; a null list throws when enumerated.
        /// </summary>
        public void CopyData(List<LicenseModel> targets)
        {
            foreach (LicenseModel target in targets)
            {
                this.CopyData(target);
            }
        }
        /// <summary>
        /// The key is copied unconditionally, including an empty or null value, unlike
        /// BulkLicenseModel.CopyData.
        /// </summary>
        public void CopyData(LicenseModel target)
        {
            target.Key = this.Key;
        }
        #endregion

        public LicenseModel()
        {
            // Default values
            this.Key = "";
        }
    }
}
