/*
 * Lets one editor set the SIP proxy address and port of many phone models together. MergeValues
 * takes a list as the targets and exposes each value only when all targets share it, and null
 * otherwise. A non-null Address or Port assigned afterwards is written straight into every target,
 * Import adds models and re-merges, and CopyData copies only the values that are set. Because the
 * targets field holds the caller's list object, Import and Remove alter that list as well.
 */
using BridaRex.Notification;
using System;
using System.Collections.Generic;

using HeliosLibrary.Models.Validation;
using HeliosLibrary.Models.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using HeliosLibrary.Attributes;


namespace HeliosLibrary.Models.TerminalSettings
{
    public class BulkPhoneSipProxyModel : BaseTerminalSettingsModel
    { 
        private String _Address;

        [Notify]
        [StringLengthValidator(0, 255), IgnoreNulls, _db_validator_domain_name(Cardinality.AllowNull)]
        public String Address
        {
            get { return _Address; }
            set
            {
                _Address = value;
                // Set false when a merge finds mixed addresses, so CopyData does not overwrite
                // target addresses with null.
                _AddressChanged = value != null;
                if (value != null)
                {
                    foreach (PhoneSipProxyModel target in _Targets)
                        target.Address = value;
                }
            }
        }

        private bool _AddressChanged = false;

        private int? _Port;

        [Notify]
        [RangeValidator(1, RangeBoundaryType.Inclusive, 65535, RangeBoundaryType.Inclusive), IgnoreNulls]
        public int? Port
        {
            get { return _Port; }
            set
            {
                _Port = value;
                if (value.HasValue)
                {
                    foreach (PhoneSipProxyModel target in _Targets)
                        target.Port = value.Value;
                }
            }
        }

        public void CopyData(IEnumerable<PhoneSipProxyModel> targets)
        {
            foreach(PhoneSipProxyModel target in targets)
                CopyData(target);
        }

        public void CopyData(PhoneSipProxyModel target)
        {
            if(_AddressChanged)
                target.Address = Address;
            // A null Port means the targets disagreed or nothing was merged yet; target ports are
            // then left unchanged.
            if(Port != null)
                target.Port = Port.Value;
        }

        public void Import(PhoneSipProxyModel import)
        {
            Import(new List<PhoneSipProxyModel> {import});
        }

        public void Import(List<PhoneSipProxyModel> import)
        {
            if (import == null || import.Count == 0)
                return;

            _Targets.AddRange(import);

            MergeValues(_Targets);
        }

        public void MergeValues(List<PhoneSipProxyModel> collection)
        {
            if (collection == null || collection.Count == 0)
                return;

            // Stores the caller's list by reference, so the Address and Port setters below write
            // the shared values back into the same models.
            _Targets = collection;


            String address = collection[0].Address;
            for (int i = 1; i < collection.Count; i++)
            {
                if (address != collection[i].Address)
                {
                    address = null;
                    break;
                }
            }
            Address = address;

            // For example, ports 5060, 5060, 5070 match at i=1 and differ at i=2, so port becomes
            // null and Port shows blank.
            Int32? port = collection[0].Port;
            for (int i = 1; i < collection.Count; i++)
            {
                // Phone ports are plain ints, so port always has a value when this line runs; it
                // becomes null only right before the break.
                if (port.Value != collection[i].Port)
                {
                    port = null;
                    break;
                }
            }
            Port = port;
        }

        private List<PhoneSipProxyModel> _Targets = new List<PhoneSipProxyModel>();

        /// <summary>
        /// Drops only the first matching instance and does not re-merge, so the shown Address and
        /// Port keep their values.
        /// </summary>
        public void Remove(PhoneSipProxyModel instance)
        {
            _Targets.Remove(instance);
        }
    }
}
