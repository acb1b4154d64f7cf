#region

using System.Collections.Generic;

using BridaRex.Notification;
using HeliosLibrary.Attributes;
using HeliosLibrary.Models.TerminalSettings;
using HeliosLibrary.Models.Validation.Validators;

using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

#endregion

namespace HeliosLibrary.Models.TerminalSettings
{
    /// <summary>
    /// One phone's SIP registration settings. Each property maps to a key in the "sip" INI section
    /// through INIDescriptor.
    /// </summary>
    [Notify]
    public class PhoneSipRegistrarModel : BaseTerminalSettingsModel
    {
        /// <summary>
        /// These start values match the Default attributes on the properties. Change both together
        /// so a new instance and the declared defaults agree.
        /// </summary>
        public PhoneSipRegistrarModel()
        {
            Enabled    = false;
            Address    = "192.168.1.1";
            Port       = 5060;
            ExpireTime = 120;
        }

        /// <summary>
        ///     <para>
        ///       When set to yes, the phone will register with the SIP proxy specified by sip.registrar.
        ///     </para>
        /// </summary>
        [Default(false)]
        [INIDescriptor("sip", "register", 5)]
        public bool Enabled { get; set; }

        /// <summary>
        ///     <para>
        ///       SIP server hostname on which your phone is to register. If none is specified, the phone registers
        ///       with the value of the sip.outboundproxy parameter and determines the destination using a DNS query.
        ///     </para>
        /// </summary>
        [Default("192.168.1.1")]
        [StringLengthValidator(0, 255)]
        [_db_validator_domain_name_null]
        [INIDescriptor("sip", "registrar", 3)]
        public string Address { get; set; }

        /// <summary>
        ///     <para>
        ///       Sets the SIP Port number used for registration. If this value is zero, the default value of sip.port
        ///       is used (see sip: on page 189 for more information).
        ///     </para>
        /// </summary>
        [Default(5060)]
        [RangeValidator(1,
                        RangeBoundaryType.Inclusive,
                        65535,
                        RangeBoundaryType.Inclusive)]
        [INIDescriptor("sip", "registrar_port", 4)]
        public int Port { get; set; }

        /// <summary>
        ///     <para>
        ///       Specifies how often the phone registers its current SIP user information (telephone number, GRUU)
        ///       with the registration server
        ///     </para>
        /// </summary>
        [Default(120)]
        [RangeValidator(60,
                        RangeBoundaryType.Inclusive,
                        7200,
                        RangeBoundaryType.Inclusive)]
        [INIDescriptor("sip", "register_expires", 6)]
        public int ExpireTime { get; set; }

        /// <summary>
        ///     <para>
        ///       Copy a complete instance's data to a group of other instances
        ///     </para>
        /// </summary>
        /// <param name="targets">
        ///     <para>
        ///       Instances where the information should be copied to
        ///     </para>
        /// </param>
        public void CopyData(List<PhoneSipRegistrarModel> targets)
        {
            // Each target receives every field of this instance, in list order.
            foreach (var target in targets)
                {
                CopyData(target);
                }
        }

        /// <summary>
        ///     <para>
        ///       Copy a complete instances data to another instance
        ///     </para>
        /// </summary>
        /// <param name="target">
        ///     <para>
        ///       Instance that should receive the data
        ///     </para>
        /// </param>
        public void CopyData(PhoneSipRegistrarModel target)
        {
            // Unlike the bulk model, all four fields are copied unconditionally, including the
            // address.
            target.Enabled = Enabled;

            target.Address = Address;

            target.Port = Port;

            target.ExpireTime = ExpireTime;
        }
    }
}
