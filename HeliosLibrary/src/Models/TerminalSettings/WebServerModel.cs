/*
 * Holds a terminal's web server settings: enable flag, port, admin password and language code.
 * Attributes tie each property to a key in the INI section "web" with an index, declare its
 * default and set validation limits. The constructor sets the same defaults. CopyData copies all
 * four values onto other instances.
 */
using System;
using System.Collections.Generic;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class WebServerModel : BaseTerminalSettingsModel
    {
        [HeliosLibrary.Attributes.INIDescriptor("web", "enable", 0)]
        [HeliosLibrary.Attributes.Default(true)]
        public Boolean Enabled { get; set; } // true

        /// <summary>
        /// Port must be 1 to 65535 inclusive (0xFFFF), so 0 fails validation while 80 passes.
        /// </summary>
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeValidator(1, Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeBoundaryType.Inclusive, 0xFFFF, Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeBoundaryType.Inclusive)]
        [HeliosLibrary.Attributes.Default(80)]
        [HeliosLibrary.Attributes.INIDescriptor("web", "svr_port", 1)]
        public Int32 Port { get; set; } // 80

        /// <summary>
        /// The password may be empty but must be at most 32 characters long.
        /// </summary>
        [HeliosLibrary.Attributes.Default("2n")]
        [HeliosLibrary.Attributes.INIDescriptor("web", "pwd_admin", 2)]
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.StringLengthValidator(0, 32)]
        public String Password { get; set; } // 2n

        /// <summary>
        /// Language is a numeric code validated to 0 through 73 inclusive.
        /// </summary>
        [HeliosLibrary.Attributes.Default(17)]
        [HeliosLibrary.Attributes.INIDescriptor("web", "language", 3)]
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeValidator(0, Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeBoundaryType.Inclusive, 73, Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeBoundaryType.Inclusive)]
        public Int32 Language { get; set; } // 17

        /// <summary>
        /// Applies this instance's values to each list entry in order.
        /// </summary>
        public void CopyData(List<WebServerModel> targets)
        {
            foreach (WebServerModel target in targets)
                this.CopyData(target);
        }

        /// <summary>
        /// Overwrites every field of the target outright, with no merging or checks.
        /// </summary>
        public void CopyData(WebServerModel target)
        {
            target.Enabled = this.Enabled;
            target.Port = this.Port;
            target.Password = this.Password;
            target.Language = this.Language;
        }

        /// <summary>
        /// Sets the same values that the Default attributes declare, so a new instance already
        /// matches them.
        /// </summary>
        public WebServerModel()
        {
            this.Enabled = true;
            this.Port = 80;
            this.Password = "2n";
            this.Language = 17;
        }
    }
}
