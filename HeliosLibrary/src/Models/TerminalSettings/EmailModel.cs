/*
 * Holds a terminal's e-mail settings: an on/off flag and two addresses mapped to keys in the INI
 * "smtp" section, plus nested SMTP-server and template models; CopyData pushes all of it, nested
 * parts included, into other instances.
 */
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using HeliosLibrary.Attributes;
using HeliosLibrary.Models.Validation.Validators;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class EmailModel : BaseTerminalSettingsModel
    {
        [Default(true)] 
        [INIDescriptor("smtp", "enabled", 0)]
        public bool Enabled { get; set; }

        [StringLengthValidator(0, 255)]
        [INIDescriptor("smtp", "src_mail", 5)]
        [_db_validator_email]
        [Default("")]
        public string DeviceEmail { get; set; }

        [StringLengthValidator(0, 255)]
        [INIDescriptor("smtp", "def_dst_mail", 6)]
        [Default("")]
        [_db_validator_email]
        public string DefaultDstEmail { get; set; }

        public EmailSmtpServerModel SmtpServer { get; set; }
        public EmailTemplateModel Template { get; set; }

        public void CopyData(List<EmailModel> targets)
        {
            foreach (var target in targets)
            {
                CopyData(target);
            }
        }

        /// <summary>
        /// Scalars are assigned directly, then each nested model copies itself into the target's,
        /// so the target's SmtpServer and Template must be non-null, as the constructor leaves
        /// them.
        /// </summary>
        public void CopyData(EmailModel target)
        {
            target.Enabled = Enabled;
            target.DeviceEmail = DeviceEmail;
            target.DefaultDstEmail = DefaultDstEmail;
            SmtpServer.CopyData(target.SmtpServer);
            Template.CopyData(target.Template);
        }

        public EmailModel()
        {
            Enabled = true;
            DeviceEmail = "";
            DefaultDstEmail = "";
            // Terminal is read here, during construction, so a later change to this model's
            // Terminal does not reach the nested models.
            SmtpServer = new EmailSmtpServerModel{ Terminal = Terminal };
            Template = new EmailTemplateModel{ Terminal = Terminal };
        }
    }
}
