/*
 * Keeps one shared set of network settings for a group of StateNetInfoModel items and keeps it in
 * step with them. Import adds items to the tracked list, and MergeValues derives each shared
 * value, keeping the first item's value only when every item agrees and null otherwise. Setting a
 * property to a non-null value pushes it at once to every tracked item and marks it changed.
 * CopyData later writes only the changed fields onto other targets, so null stands for "mixed or
 * untouched" and is never written out.
 */
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using HeliosLibrary.Models.Validation;
using HeliosLibrary.Models.Validation.Validators;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class BulkStateNetInfoModel : BaseTerminalSettingsModel
    {
        /// <summary>
        /// Items the property setters push values to. MergeValues replaces this reference with the
        /// list it is given, so that list is then shared with the caller rather than copied.
        /// </summary>
        private List<StateNetInfoModel> _Targets = new List<StateNetInfoModel>();
        #region Public Properties

        private bool? _DhcpUsed;
        /// <summary>
        /// Null means the tracked items disagree or nothing is set. Assigning null leaves the items
        /// as they are, and CopyData then skips this field.
        /// </summary>
        public bool? DhcpUsed
        {
            get { return this._DhcpUsed; }
            set
            {
                this._DhcpUsed = value;
                if (value.HasValue)
                {
                    foreach (StateNetInfoModel statenetinfo in this._Targets)
                    {
                        statenetinfo.DhcpUsed = value.Value;
                    }
                }
            }
        }

        /// <summary>
        /// True only while the last assignment was non-null. Assigning null afterwards clears it
        /// again, so CopyData stops writing IpAddress.
        /// </summary>
        private bool _IpAddressChanged = false;
        private string _IpAddress;
        /// <summary>
        /// AllowNull together with IgnoreNulls lets a null (mixed) value pass validation, while a
        /// concrete value must satisfy the address check and stay within 255 characters.
        /// </summary>
        [_db_validator_ipaddr(Cardinality.AllowNull)]
        [IgnoreNulls]
        [StringLengthValidator(0, 255)]
        public string IpAddress
        {
            get { return this._IpAddress; }
            set
            {
                _IpAddress = value;
                // MergeValues assigns agreed values through this setter, so a value common to all
                // imported items also counts as changed for CopyData.
                _IpAddressChanged = value != null;
                if (value != null)
                {
                    foreach (StateNetInfoModel statenetinfo in this._Targets)
                    {
                        statenetinfo.IpAddress = value;
                    }
                }
            }
        }

        private bool _NetworkMaskChanged = false;
        private string _NetworkMask;
        [_db_validator_ipmask(Cardinality.AllowNull)]
        [IgnoreNulls]
        [StringLengthValidator(0, 255)]
        public string NetworkMask
        {
            get { return this._NetworkMask; }
            set
            {
                _NetworkMask = value;
                _NetworkMaskChanged = value != null;
                if (value != null)
                {
                    foreach (StateNetInfoModel statenetinfo in this._Targets)
                    {
                        statenetinfo.NetworkMask = value;
                    }
                }
            }
        }

        private bool _DefaultGatewayChanged = false;
        private string _DefaultGateway;
        [_db_validator_ipaddr(Cardinality.AllowNull)]
        [IgnoreNulls]
        [StringLengthValidator(0, 255)]
        public string DefaultGateway
        {
            get { return this._DefaultGateway; }
            set
            {
                _DefaultGateway = value;
                _DefaultGatewayChanged = value != null;
                if (value != null)
                {
                    foreach (StateNetInfoModel statenetinfo in this._Targets)
                    {
                        statenetinfo.DefaultGateway = value;
                    }
                }
            }
        }

        private bool _PrimaryDnsServerChanged = false;
        private string _PrimaryDnsServer;
        [_db_validator_ipaddr_null(Cardinality.AllowNull)]
        [IgnoreNulls]
        [StringLengthValidator(0, 255)]
        public string PrimaryDnsServer
        {
            get { return this._PrimaryDnsServer; }
            set
            {
                _PrimaryDnsServer = value;
                _PrimaryDnsServerChanged = value != null;
                if (value != null)
                {
                    foreach (StateNetInfoModel statenetinfo in this._Targets)
                    {
                        statenetinfo.PrimaryDnsServer = value;
                    }
                }
            }
        }

        private bool _SecondaryDnsServerChanged = false;
        private string _SecondaryDnsServer;
        [_db_validator_ipaddr_null(Cardinality.AllowNull)]
        [IgnoreNulls]
        [StringLengthValidator(0, 255)]
        public string SecondaryDnsServer
        {
            get { return this._SecondaryDnsServer; }
            set
            {
                _SecondaryDnsServer = value;
                _SecondaryDnsServerChanged = value != null;
                if (value != null)
                {
                    foreach (StateNetInfoModel statenetinfo in this._Targets)
                    {
                        statenetinfo.SecondaryDnsServer = value;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Writes onto each target but does not add it to _Targets, so later setter calls will not
        /// reach these targets.
        /// </summary>
        public void CopyData(IEnumerable<StateNetInfoModel> targets)
        {
            foreach (StateNetInfoModel target in targets)
            {
                this.CopyData(target);
            }
        }
        public void CopyData(StateNetInfoModel target)
        {
            if (this.DhcpUsed.HasValue)
            {
                target.DhcpUsed = this.DhcpUsed.Value;
            }
            if (this._IpAddressChanged)
            {
                target.IpAddress = this.IpAddress;
            }
            if (this._NetworkMaskChanged)
            {
                target.NetworkMask = this.NetworkMask;
            }
            if (this._DefaultGatewayChanged)
            {
                target.DefaultGateway = this.DefaultGateway;
            }
            if (this._PrimaryDnsServerChanged)
            {
                target.PrimaryDnsServer = this.PrimaryDnsServer;
            }
            if (this._SecondaryDnsServerChanged)
            {
                target.SecondaryDnsServer = this.SecondaryDnsServer;
            }
        }
        public void Import(StateNetInfoModel import)
        {
            Import(new List<StateNetInfoModel> { import });
        }
        /// <summary>
        /// A null or empty list returns early and leaves every shared value untouched. Otherwise
        /// the new items are appended and all shared values are recomputed over old and new items
        /// together, so adding one item that disagrees turns that field null.
        /// </summary>
        public void Import(List<StateNetInfoModel> import)
        {
            if (import == null || import.Count == 0) { return; }
            this._Targets.AddRange(import);
            MergeValues(this._Targets);
        }
        /// <summary>
        /// Each field is scanned separately, and the loop stops at the first mismatch. Example:
        /// IpAddress values "a", "a", "b" give "a", then "a", then null at the third item. An
        /// agreed value is then assigned through the setter, which writes the same value back onto
        /// every item. A null result clears the changed flag without touching the items.
        /// </summary>
        public void MergeValues(List<StateNetInfoModel> collection)
        {
            if (collection == null || collection.Count == 0) { return; }
            this._Targets = collection;
            bool? dhcpUsed = collection[0].DhcpUsed;
            for (int a = 1; a < collection.Count; a++)
            {
                var item = collection[a];
                // Comparison is on bool?, so an item with null and one with false count as
                // different and make the result null.
                if (dhcpUsed != item.DhcpUsed) { dhcpUsed = null; break; }
            }
            this.DhcpUsed = dhcpUsed;
            var ipAddress = collection[0].IpAddress;
            for (int a = 1; a < collection.Count; a++)
            {
                var item = collection[a];
                // String != compares content, not references, so equal addresses held in separate
                // string objects still count as agreeing.
                if (ipAddress != item.IpAddress) { ipAddress = null; break; }
            }
            this.IpAddress = ipAddress;
            var networkMask = collection[0].NetworkMask;
            for (int a = 1; a < collection.Count; a++)
            {
                var item = collection[a];
                if (networkMask != item.NetworkMask) { networkMask = null; break; }
            }
            this.NetworkMask = networkMask;
            var defaultGateway = collection[0].DefaultGateway;
            for (int a = 1; a < collection.Count; a++)
            {
                var item = collection[a];
                if (defaultGateway != item.DefaultGateway) { defaultGateway = null; break; }
            }
            this.DefaultGateway = defaultGateway;
            var primaryDnsServer = collection[0].PrimaryDnsServer;
            for (int a = 1; a < collection.Count; a++)
            {
                var item = collection[a];
                if (primaryDnsServer != item.PrimaryDnsServer) { primaryDnsServer = null; break; }
            }
            this.PrimaryDnsServer = primaryDnsServer;
            var secondaryDnsServer = collection[0].SecondaryDnsServer;
            for (int a = 1; a < collection.Count; a++)
            {
                var item = collection[a];
                if (secondaryDnsServer != item.SecondaryDnsServer) { secondaryDnsServer = null; break; }
            }
            this.SecondaryDnsServer = secondaryDnsServer;
        }
        /// <summary>
        /// List.Remove drops only the first matching instance. Shared values are not recomputed, so
        /// they keep their old result until MergeValues or Import runs again.
        /// </summary>
        public void Remove(StateNetInfoModel instance)
        {
            this._Targets.Remove(instance);
        }
    }
}
