/*
 * Holds one SIP user entry of the terminal settings: display name, user id, auth id, password and
 * whether the auth id is used. Each field carries a validation limit, an INIDescriptor in the
 * "sip" section and a Default value. CopyData overwrites every field of other entries with this
 * entry's values.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System;
using System.Collections.Generic;
using HeliosLibrary.Attributes;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class PhoneSipUserModel : BaseTerminalSettingsModel
    {
        /// <summary>
        /// Unlike the matching properties of BulkPhoneSipUserModel, these strings carry no
        /// IgnoreNulls attribute.
        /// </summary>
        [StringLengthValidator(0, 256)]
        [INIDescriptor("sip", "user_disp_name", 7)]
        [Default("Entry01")]
        public String DisplayName { get; set; }
        [StringLengthValidatorAttribute(0, 256)]
        [INIDescriptor("sip", "user_id", 8)]
        [Default("111")]
        public String Id { get; set; }
        [StringLengthValidatorAttribute(0, 256)]
        [INIDescriptor("sip", "auth_id", 11)]
        [Default("")]
        public String AuthId { get; set; }
        [StringLengthValidatorAttribute(0, 256)]
        [INIDescriptor("sip", "user_pwd", 10)]
        [Default("")]
        public String Password { get; set; }
        [INIDescriptor("sip", "use_auth_id", 12)]
        [Default(false)]
        public bool UseAuthId { get; set; }

        #region Helpers
        /// <summary>
        /// Copies this entry into each entry of the list in turn through the single-entry overload.
        /// </summary>
        public void CopyData(List<PhoneSipUserModel> targets)
        {
            foreach (PhoneSipUserModel target in targets)
            {
                CopyData(target);
            }
        }

        /// <summary>
        /// Copies all five fields unconditionally, including empty or null strings. The bulk
        /// model's CopyData, by contrast, skips mixed values.
        /// </summary>
        public void CopyData(PhoneSipUserModel target)
        {
            target.DisplayName = DisplayName;
            target.Id = Id;
            target.AuthId = AuthId;
            target.Password = Password;
            target.UseAuthId = UseAuthId;
        }

        /// <summary>
        /// Sets the same values that the Default attributes name, so a new entry starts with them.
        /// </summary>
        public PhoneSipUserModel()
        {
            DisplayName = "Entry01";
            Id = "111";
            AuthId = "";
            Password = "";
            UseAuthId = false;
        }
        #endregion
    }
}
