/*
 * Holds the HTTP request URLs a switch uses for switching on and off, with validation and INI
 * mapping attributes on each property. Both URLs start as empty strings, and CopyData copies them
 * to other instances with no change tracking.
 */
using System.Collections.Generic;
using HeliosLibrary.Attributes;
using HeliosLibrary.Models.Validation.Validators;

namespace HeliosLibrary.Models.TerminalSettings
{
    /// <summary>
    /// SwitchesSwitchHttpRequestModel
    /// </summary>
    public class SwitchesSwitchHttpRequestModel
        : BaseTerminalSettingsModel
    {
        #region Fields
        #endregion

        #region Properties

        [_db_validator_httpcmd]
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.StringLengthValidator(0, 255)]
        [INIDescriptor("lock%", "switchon_cmd", 6)]
        [Default("")]
        public string OnUrl { get; set; }

        [_db_validator_httpcmd]
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.StringLengthValidator(0, 255)]
        [INIDescriptor("lock%", "switchoff_cmd", 7)]
        [Default("")]
        public string OffUrl { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Because fresh instances hold "" rather than null, a bulk merge over them yields ""
        /// instead of null, and the bulk model's CopyData then treats that empty string as a value
        /// to copy.
        /// </summary>
        public SwitchesSwitchHttpRequestModel()
        {
            OnUrl = "";
            OffUrl = "";
        }

        #endregion

        #region Methods
  
        /// <summary>
        /// Copy items to target list
        /// </summary>
        /// <param name="targets">Destinations</param>
        public void CopyData(List<SwitchesSwitchHttpRequestModel> targets)
        {
            // Targets are copied in list order; a null list or a null element throws.
            foreach (SwitchesSwitchHttpRequestModel target in targets)
            {
                this.CopyData(target);
            }
        }

        public void CopyData(SwitchesSwitchHttpRequestModel target)
        {
            // Both URLs are overwritten even when empty, unlike the bulk models, which skip fields
            // without a value.
            target.OnUrl = this.OnUrl;
            target.OffUrl = this.OffUrl;
        }

        #endregion
    }
}
