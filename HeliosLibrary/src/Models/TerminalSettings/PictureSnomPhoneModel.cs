/*
 * Holds the two [jpegvideo] INI settings as typed properties with range and default metadata, and
 * copies them onto other instances. The constructor seeds the same values the Default attributes
 * name, and CopyData pushes this object's values to one target or to each item of a list.
 */
using BridaRex.Notification;
using HeliosLibrary.Attributes;
using HeliosLibrary.Models.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using PostSharp.Reflection;
using System.Collections.Generic;

namespace HeliosLibrary.Models.TerminalSettings
{
    /// <summary>
    /// This class need to be used with The following INI File:
    /// [jpegvideo]
    /// callactivated=0
    /// framerate=5 
    /// </summary>
    public class PictureSnomPhoneModel : BaseTerminalSettingsModel
    {
        #region Public Methods

        [Default(false)]
        [INIDescriptor("jpegvideo", "callactivated", 1)]
        public bool ActivatedByCall { get; set; }

        /// <summary>
        /// Enterprise Library range check with both ends inclusive, so 1 and 15 pass while 0 or 16
        /// fail.
        /// </summary>
        [RangeValidator(1, RangeBoundaryType.Inclusive, 15, RangeBoundaryType.Inclusive)]
        [INIDescriptor("jpegvideo", "framerate", 2)]
        [Default(5)]
        public int Framerate { get; set; }

        public void CopyData(List<PictureSnomPhoneModel> targets)
        {
            foreach (PictureSnomPhoneModel target in targets)
            {
                CopyData(target);
            }
        }

        /// <summary>
        /// Any property added to the class must also be copied here, or targets keep their old
        /// value for it.
        /// </summary>
        public void CopyData(PictureSnomPhoneModel target)
        {
            target.ActivatedByCall = this.ActivatedByCall;
            target.Framerate = this.Framerate;
        }

        #endregion Public Methods

        #region Constructor

        public PictureSnomPhoneModel()
        {
            ActivatedByCall = false;
            Framerate = 5;
        }

        #endregion Constructor
    }
}
