using HeliosLibrary.Attributes;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Collections.Generic;

namespace HeliosLibrary.Models.TerminalSettings
{
    /// <summary>
    /// Picture snapshot settings for one terminal, stored under the jpegvideo INI section.
    /// </summary>
    public class PictureModel : BaseTerminalSettingsModel
    {
        #region Model consts

        /// <summary>
        /// INI descriptor for anoymous property
        /// Session: jpegvideo
        /// Value: anonymous
        /// </summary>
        private const int _INI_anonymous = 0;

        /// <summary>
        /// INI descriptor for quality property
        /// Session: jpegvideo
        /// Value: quality
        /// </summary>
        private const int _INI_quality = 3;

        #endregion

        #region Properties

        private bool _AnonymousAccess;
        private int _JpegQuality;
        private PictureSnomPhoneModel _SnomPhone;


        /// <summary>
        /// Get or set a value indicating whether anonymous JPEG pictures are accepted
        /// </summary>
        [BridaRex.Notification.Notify]
        [INIDescriptor("jpegvideo", "anonymous", PictureModel._INI_anonymous)]
        [Default(false)]
        public bool AnonymousAccess
        {
            get { return _AnonymousAccess; }
            set
            {
                _AnonymousAccess = value;
            }
        }

        /// <summary>
        /// Get or set the JPEG quality for picture requests. (1 = low quality / 99 = high quality)
        /// </summary>
        [BridaRex.Notification.Notify]
        [INIDescriptor("jpegvideo", "quality", PictureModel._INI_quality)]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 99, RangeBoundaryType.Inclusive)]
        [Default(85)]
        public int JpegQuality
        {
            get { return _JpegQuality; }
            set
            {
                _JpegQuality = value;
            }
        }

        [BridaRex.Notification.Notify]
        public PictureSnomPhoneModel SnomPhone
        {
            get { return _SnomPhone; }
            set { _SnomPhone = value; }
        }

        #endregion

        #region Import / Export

        public void CopyData(List<PictureModel> targets)
        {
            foreach (PictureModel target in targets)
            {
                CopyData(target);
            }
        }

        /// <summary>
        /// Overwrites all values on the target, including the phone sub-model. Both SnomPhone
        /// instances must be non-null.
        /// </summary>
        public void CopyData(PictureModel target)
        {
            target.AnonymousAccess = AnonymousAccess;
            target.JpegQuality = JpegQuality;
            SnomPhone.CopyData(target.SnomPhone);
        }

        #endregion

        /// <summary>
        /// These values match the Default attributes (false and 85). Keep both in step when
        /// changing either one.
        /// </summary>
        public PictureModel()
        {
            this.AnonymousAccess = false;
            this.JpegQuality = 85;
            this.SnomPhone = new PictureSnomPhoneModel() { Terminal = this.Terminal };
        }
    }
}
