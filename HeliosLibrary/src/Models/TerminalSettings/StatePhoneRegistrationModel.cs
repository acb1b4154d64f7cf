/*
 * Stores the registration settings of a single terminal: a state from 0 to 3, an address of up to
 * 255 characters and a time string of up to 64. CopyData overwrites all three values on another
 * instance, and the constructor starts from the same values that the Default attributes name.
 */
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using HeliosLibrary.Attributes;
using System.Runtime.CompilerServices;
using BridaRex.Notification;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class StatePhoneRegistrationModel : BaseTerminalSettingsModel
    {
        private int _State;
        private string _Address;
        private string _Time;

        [INIDescriptor("", "", 0)]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 3, RangeBoundaryType.Inclusive)]
        [Default(0)]
        public int State
        {
            [Notify]
            get
            {
                return _State;
            }
            [Notify]
            set
            {
                _State = value;
            }
        }

        [StringLengthValidator(0, 255)]
        [INIDescriptor("", "", 0)]
        [Default("")]
        public string Address
        {
            [Notify]
            get
            {
                return _Address;
            }
            [Notify]
            set
            {
                _Address = value;
            }
        }

        [StringLengthValidator(0, 64)]
        [INIDescriptor("", "", 0)]
        [Default("")]
        public string Time
        {
            [Notify]
            get
            {
                return _Time;
            }
            [Notify]
            set
            {
                _Time = value;
            }
        }

        public void CopyData(List<StatePhoneRegistrationModel> targets)
        {
            foreach (var target in targets)
            {
                CopyData(target);
            }
        }

        /// <summary>
        /// Unlike the bulk model, nothing here is skipped: every field of the target is replaced,
        /// including empty strings.
        /// </summary>
        public void CopyData(StatePhoneRegistrationModel target)
        {
            target.State = this.State;
            target.Address = this.Address;
            target.Time = this.Time;
        }

        // Defaults
        public StatePhoneRegistrationModel()
        {
            // Starting the strings at empty rather than null means two fresh instances compare
            // equal when a bulk model merges them.
            this.State = 0;
            this.Address = "";
            this.Time = "";
        }
    }
}
