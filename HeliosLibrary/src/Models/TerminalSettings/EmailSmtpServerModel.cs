/*
 * Holds a terminal's SMTP server settings, each property tagged with an smtp INI key and guarded
 * by length, range or format validators. The constructor assigns the same values the Default
 * attributes declare, and the CopyData overloads copy all six values, the password included, from
 * this instance onto other models.
 */
using HeliosLibrary.Attributes;
using HeliosLibrary.Models.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Collections.Generic;


namespace HeliosLibrary.Models.TerminalSettings
{
    public class EmailSmtpServerModel : BaseTerminalSettingsModel
    {
        #region Address

        [StringLengthValidator(0, 255)]
        [_db_validator_domain_name]
        [INIDescriptor("smtp", "name", 1)]
        [Default("")]
        public string Address { get; set; }

        #endregion Address

        #region Port

        /// <summary>
        /// Accepts port numbers 1 through 65535 with both ends included, and the default 25 lies
        /// inside that range.
        /// </summary>
        [RangeValidator(1, RangeBoundaryType.Inclusive, 65535, RangeBoundaryType.Inclusive)]
        [INIDescriptor("smtp", "port", 2)]
        [Default(25)]
        public int Port { get; set; }

        #endregion Port

        #region Login

        [INIDescriptor("smtp", "login", 3)]
        [StringLengthValidator(0, 128)]
        [Default("")]
        public string Login { get; set; }

        #endregion Login

        #region Password

        [INIDescriptor("smtp", "passwd", 4)]
        [StringLengthValidator(0, 128)]
        [Default("")]
        public string Password { get; set; }

        #endregion Password

        #region Ttl

        /// <summary>
        /// Ttl is kept within 1 to 30 and AnswerTimeout within 2 to 32, and each default sits at
        /// its lower bound, so a new model passes both range checks.
        /// </summary>
        [Default(1)]
        [RangeValidator(1, RangeBoundaryType.Inclusive, 30, RangeBoundaryType.Inclusive)]
        [INIDescriptor("smtp", "mail_ttl", 9)]
        public int Ttl { get; set; }

        #endregion Ttl

        #region AnswerTimeout

        [INIDescriptor("smtp", "mail_eoa", 10)]
        [Default(2)]
        [RangeValidator(2, RangeBoundaryType.Inclusive, 32, RangeBoundaryType.Inclusive)]
        public int AnswerTimeout { get; set; }

        #endregion AnswerTimeout

        /// <summary>
        /// Applies the single-target copy to each list element in order; a null list or null
        /// element throws NullReferenceException.
        /// </summary>
        public void CopyData(List<EmailSmtpServerModel> targets)
        {
            foreach (var t in targets)
            {
                CopyData(t);
            }
        }

        public void CopyData(EmailSmtpServerModel target)
        {
            target.Address = this.Address;
            target.Port = this.Port;
            target.Login = this.Login;
            target.Password = this.Password;
            target.Ttl = this.Ttl;
            target.AnswerTimeout = this.AnswerTimeout;
        }


        public EmailSmtpServerModel()
            : base()
        {

            Address = "";
            Port =25;
            Login = "";
            Password = "";
            Ttl = 1;
            AnswerTimeout = 2;
        }
    }
}
