/*
 * Holds one set of settings for pictures attached to emails: an on/off flag, a resolution from 0
 * to 3 and a picture count from 1 to 5. INIDescriptor ties each property to a key in the "smtp"
 * section, and Default and RangeValidator give its default and allowed range.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using LicenseClientLibrary;
using HeliosLibrary.Attributes;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class EmailTemplatePictureAttModel : BaseTerminalSettingsModel
    {
        private bool _Enabled;
        private int _Resolution;
        private int _Count;

        [Default(true)]
        [INIDescriptor("smtp", "mail_add_img", 11)]
        public bool Enabled
        {
            get { return _Enabled; }
            set
            {
                _Enabled = value;
            }
        }

        /// <summary>
        /// The setter accepts any int; the 0 to 3 range is enforced only when the validator runs.
        /// </summary>
        [INIDescriptor("smtp", "photo_dim", 12)]
        [Default(2)]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 3, RangeBoundaryType.Inclusive)]
        public int Resolution
        {
            get { return _Resolution; }
            set
            {
                _Resolution = value;
            }
        }

        [INIDescriptor("smtp", "photos_cnt", 13)]
        [Default(3)]
        [RangeValidator(1, RangeBoundaryType.Inclusive, 5, RangeBoundaryType.Inclusive)]
        public int Count
        {
            get { return _Count; }
            set
            {
                _Count = value;
            }
        }

        /// <summary>
        /// Unlike the bulk model's CopyData, this always overwrites all three settings on each
        /// target.
        /// </summary>
        public void CopyData(List<EmailTemplatePictureAttModel> targets)
        {
            foreach (var o in targets)
            {
                CopyData(o);
            }
        }

        public void CopyData(EmailTemplatePictureAttModel target)
        {
            target.Enabled = Enabled;
            target.Resolution = Resolution;
            target.Count = Count;
        }

        /// <summary>
        /// These values match the Default attributes (true, 2, 3), so a new instance starts at the
        /// declared defaults.
        /// </summary>
        public EmailTemplatePictureAttModel()
        {
            Enabled = true;
            Resolution = 2;
            Count = 3;
        }
    }
}
