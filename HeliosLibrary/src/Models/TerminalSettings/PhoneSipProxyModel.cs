/*
 * Holds one phone's SIP proxy address and port with their validation, INI-mapping and default
 * attributes, and copies both values onto other instances.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

using HeliosLibrary.Models.Validation;
using HeliosLibrary.Models.Validation.Validators;
using HeliosLibrary.Attributes;
using HeliosLibrary.Models.TerminalSettings;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class PhoneSipProxyModel : BaseTerminalSettingsModel
    {
        [StringLengthValidator(0, 255), _db_validator_domain_name]
        [INIDescriptor("sip", "proxy", 1)]
        [Default("192.168.1.1")]
        public String Address { get; set; }

        [RangeValidator(1, RangeBoundaryType.Inclusive, 65535, RangeBoundaryType.Inclusive)]
        [Default(5060)]
        [INIDescriptor("sip", "proxy_port", 2)]
        public int Port { get; set; }

        public void CopyData(List<PhoneSipProxyModel> targets)
        {
            foreach (var target in targets)
                CopyData(target);
        }

        /// <summary>
        /// Copies both values every time, a null Address included, while the bulk model copies only
        /// values that are set.
        /// </summary>
        public void CopyData(PhoneSipProxyModel target)
        {
            target.Address = Address;
            target.Port = Port;
        }


        /// <summary>
        /// This is a view model stuff only - we need default valudes for
        /// essentials that may or may not exist in the phones database
        /// </summary>
        public PhoneSipProxyModel()
        {
            // These repeat the Default attribute values, so a new instance starts with an address
            // and a port inside the validated range.
            Address = "192.168.1.1";
            Port = 5060;
        }
    }
}
