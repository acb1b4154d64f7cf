/*
 * Describes a terminal's network settings, where each property carries a default, a validation
 * rule and an INI section, key and position. The constructor assigns every property the same value
 * its Default attribute names. CopyData overwrites every field of one or more target models with
 * this model's values.
 */
using System.Collections.Generic;
using BridaRex.Notification;
using HeliosLibrary.Attributes;
using HeliosLibrary.Models.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HeliosLibrary.Models.TerminalSettings
{
    #region Network
    [NotifyPropertyChanged]
    public class NetworkModel : BaseTerminalSettingsModel
    {
        [Default(false)]
        [INIDescriptor("net", "use_dhcp", 0)]
        public bool DhcpEnabled
        {
            get;
            set;
        }

        [_db_validator_ipaddr]
        [StringLengthValidator(0, 255)]
        [Default("192.168.1.100")]
        [INIDescriptor("net", "static_ip", 1)]
        public string IpAddress
        {
            get;
            set;
        }

        [StringLengthValidator(0, 255)]
        [_db_validator_ipmask]
        [Default("255.255.255.0")]
        [INIDescriptor("net", "netmask", 2)]
        public string NetworkMask
        {
            get;
            set;
        }
        
        [_db_validator_ipaddr_null]
        [Default("192.168.1.1")]
        [StringLengthValidator(0, 255)]
        [INIDescriptor("net", "gateway", 3)]
        public string DefaultGateway
        {
            get;
            set;
        }

        [_db_validator_ipaddr_null]
        [StringLengthValidator(0, 255)]
        [Default("")]
        [INIDescriptor("net", "pri_dns", 4)]
        public string PrimaryDnsServer
        {
            get;
            set;
        }

        [StringLengthValidator(0, 255)]
        [_db_validator_ipaddr_null]
        [Default("")]
        [INIDescriptor("net", "sec_dns", 5)]
        public string SecondaryDnsServer
        {
            get;
            set;
        }

        [Default("")]
        [StringLengthValidator(0, 255)]
        [_db_validator_ipaddr_null]
        [INIDescriptor("net", "external_ip", 6)]
        public string ExternalIpAddress
        {
            get;
            set;
        }

        /// <summary>
        /// A null list throws at the foreach, and a null element throws inside CopyData when its
        /// first field is assigned.
        /// </summary>
        public void CopyData(List<NetworkModel> targets)
        {
            foreach (var target in targets)
            {
                this.CopyData(target);
            }
        }

        /// <summary>
        /// Copies every field without condition, including empty strings, so the target ends up
        /// matching this model field for field.
        /// </summary>
        public void CopyData(NetworkModel target)
        {
            target.DhcpEnabled = this.DhcpEnabled;
            target.IpAddress = this.IpAddress;
            target.NetworkMask = this.NetworkMask;
            target.DefaultGateway = this.DefaultGateway;
            target.PrimaryDnsServer = this.PrimaryDnsServer;
            target.SecondaryDnsServer = this.SecondaryDnsServer;
            target.ExternalIpAddress = this.ExternalIpAddress;
        }

        /// <summary>
        /// These values must stay the same as the Default attributes above; changing only one side
        /// makes them disagree.
        /// </summary>
        public NetworkModel()
        {
            this.DhcpEnabled = false;
            this.IpAddress = "192.168.1.100";
            this.NetworkMask = "255.255.255.0";
            this.DefaultGateway = "192.168.1.1";
            this.PrimaryDnsServer = "";
            this.SecondaryDnsServer = "";
            this.ExternalIpAddress = "";
        }
    }
    #endregion
}
