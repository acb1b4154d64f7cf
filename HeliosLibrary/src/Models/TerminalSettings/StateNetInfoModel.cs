/*
 * Holds a terminal's network settings (a DHCP flag, the address, mask and gateway, and two DNS
 * servers), with each property tagged for change notification, an INI descriptor, a default value
 * and validation. The constructor starts every string as empty rather than null, and CopyData
 * pushes all six values onto one or more other instances.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using HeliosLibrary.Models.Validation.Validators;

using HeliosLibrary.Attributes;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class StateNetInfoModel : BaseTerminalSettingsModel
    {
        [BridaRex.Notification.Notify()]
        [INIDescriptor("", "", 0)]
        [Default(false)]
        public bool DhcpUsed { get; set; }
        [BridaRex.Notification.Notify()]
        [INIDescriptor("", "", 0)]
        [Default("")]
        [StringLengthValidator(0, 255)]
        [_db_validator_ipaddr]
        public string IpAddress { get; set; }
        [BridaRex.Notification.Notify()]
        [INIDescriptor("", "", 0)]
        [Default("")]
        [StringLengthValidator(0, 255)]
        [_db_validator_ipmask]
        public string NetworkMask { get; set; }
        [BridaRex.Notification.Notify()]
        [INIDescriptor("", "", 0)]
        [Default("")]
        [StringLengthValidator(0, 255)]
        [_db_validator_ipaddr]
        public string DefaultGateway { get; set; }
        /// <summary>
        /// Both DNS properties use _db_validator_ipaddr_null, whereas the address and gateway use
        /// _db_validator_ipaddr.
        /// </summary>
        [BridaRex.Notification.Notify()]
        [INIDescriptor("", "", 0)]
        [Default("")]
        [StringLengthValidator(0, 255)]
        [_db_validator_ipaddr_null]
        public string PrimaryDnsServer { get; set; }
        [BridaRex.Notification.Notify()]
        [INIDescriptor("", "", 0)]
        [Default("")]
        [StringLengthValidator(0, 255)]
        [_db_validator_ipaddr_null]
        public string SecondaryDnsServer { get; set; }
        /// <summary>
        /// Copies onto each target in list order; an empty list changes nothing, and a null list
        /// throws when the foreach starts.
        /// </summary>
        public void CopyData(List<StateNetInfoModel> targets)
        {
            foreach (var target in targets)
                CopyData(target);
        }

        /// <summary>
        /// Overwrites all six settings on the target; a null target throws at the first assignment.
        /// </summary>
        public void CopyData(StateNetInfoModel target)
        {
            target.DhcpUsed = this.DhcpUsed;
            target.IpAddress = this.IpAddress;
            target.NetworkMask = this.NetworkMask;
            target.DefaultGateway = this.DefaultGateway;
            target.PrimaryDnsServer = this.PrimaryDnsServer;
            target.SecondaryDnsServer = this.SecondaryDnsServer;
        }

        /// <summary>
        /// These starting values match the Default attributes above: false for the flag and empty
        /// for every string.
        /// </summary>
        public StateNetInfoModel()
        {
            DhcpUsed = false;
            IpAddress = string.Empty;
            NetworkMask = string.Empty;
            DefaultGateway = string.Empty;
            PrimaryDnsServer = string.Empty;
            SecondaryDnsServer = string.Empty;
        }
    }
}
