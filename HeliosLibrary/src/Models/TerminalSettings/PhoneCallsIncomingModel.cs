/*
 * Holds the incoming-call terminal settings, each tagged with an INI section, key and default, and
 * copies them onto other instances one at a time or in bulk.
 */
using HeliosLibrary.Attributes;
using HeliosLibrary.Models.Validation.Validators;
using System.Collections.Generic;
using BridaRex.Notification;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class PhoneCallsIncomingModel : BaseTerminalSettingsModel
    {
        [INIDescriptor("opt", "auto_pickup", 13)]
        [Default(true)]
        [Notify()]
        public bool AutoPickupEnabled
        {
            get;
            set;
        }
        [INIDescriptor("opt", "auto_focus_call", 12)]
        [Default(false)]
        [Notify()]
        public bool AutoFocusEnabled
        {
            get;
            set;
        }
        [INIDescriptor("opt", "pwd_focus_call", 11)]
        [Default("")]
        [Notify()]
        [_db_validator_numcode]
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.StringLengthValidator(0,15)]
        public string ActivationCode
        {
            get;
            set;
        }
        [INIDescriptor("opt", "beep_on_connect", 18)]
        [Default(true)]
        [Notify()]
        public bool BeepOnConnect
        {
            get;
            set;
        }

        public void CopyData(List<PhoneCallsIncomingModel> targets)
        {
            foreach (var model in targets)
            {
                this.CopyData(model);
            }
        }

        /// <summary>
        /// Copies every property and always overwrites the target, unlike the bulk RTSP model,
        /// which skips a null value.
        /// </summary>
        public void CopyData(PhoneCallsIncomingModel target)
        {
            target.AutoPickupEnabled = AutoPickupEnabled;
            target.AutoFocusEnabled = AutoFocusEnabled;
            target.ActivationCode = ActivationCode;
            target.BeepOnConnect = BeepOnConnect;
        }

       /// <summary>
       /// Sets the same values that the Default attributes declare, so a new instance matches those
       /// defaults even when nothing reads the attributes.
       /// </summary>
       public PhoneCallsIncomingModel()
	   {
		this.AutoPickupEnabled = true;
		this.AutoFocusEnabled = false;
		this.ActivationCode = "";
		this.BeepOnConnect = true;
	   }
    }
}
