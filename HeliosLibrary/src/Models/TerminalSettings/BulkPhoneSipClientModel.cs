/*
 * Lets one editor set the SIP client domain and port of many phone models at once. MergeValues
 * adopts a list as the targets and shows each value only when every target agrees on it, and null
 * otherwise. Assigning a non-null Domain or Port then writes it into every target right away,
 * Import appends to the targets and re-merges, and CopyData pushes only the values that are set
 * onto other models. The targets list is the caller's own list object, so Import and Remove change
 * that list too.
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
    public class BulkPhoneSipClientModel : BaseTerminalSettingsModel
    {
        private String _Domain;

        [Notify]
        [StringLengthValidator(0, 255), IgnoreNulls, _db_validator_domain_name(Cardinality.AllowNull)]
        public String Domain
        {
            get { return _Domain; }
            set
            {
                _Domain = value;
                // Tracks whether Domain holds a value; a merge over differing domains sets it
                // false, so CopyData leaves target domains alone instead of writing null into
                // them.
                _DomainChanged = value != null;
                if (value != null)
                {
                    foreach (PhoneSipClientModel target in _Targets)
                        target.Domain = value;
                }
            }
        }

        private bool _DomainChanged = false;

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
                    foreach (PhoneSipClientModel target in _Targets)
                        target.Port = value.Value;
                }
            }
        }

        public void CopyData(IEnumerable<PhoneSipClientModel> targets)
        {
            foreach(PhoneSipClientModel target in targets)
                CopyData(target);
        }

        public void CopyData(PhoneSipClientModel target)
        {

            if(_DomainChanged)
                target.Domain = Domain;
            // Port is null before any merge or after merging mixed ports, and then target ports
            // stay as they are.
            if(Port != null)
                target.Port = Port.Value;
        }

        public void Import(PhoneSipClientModel import)
        {
            Import(new List<PhoneSipClientModel> {import});
        }

        public void Import(List<PhoneSipClientModel> import)
        {
            if (import == null || import.Count == 0)
                return;

            _Targets.AddRange(import);

            MergeValues(_Targets);
        }

        public void MergeValues(List<PhoneSipClientModel> collection)
        {
            if (collection == null || collection.Count == 0)
                return;

            // Keeps the passed list itself, not a copy, so the setters below write the agreed
            // values back into these same models.
            _Targets = collection;


            // For example, domains "a", "a", "b" match at i=1 and differ at i=2, so domain becomes
            // null and Domain shows blank.
            String domain = collection[0].Domain;
            for (int i = 1; i < collection.Count; i++)
            {
                if (domain != collection[i].Domain)
                {
                    domain = null;
                    break;
                }
            }
            Domain = domain;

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

        private List<PhoneSipClientModel> _Targets = new List<PhoneSipClientModel>();

        /// <summary>
        /// Removes only the first matching instance and does not re-merge, so Domain and Port keep
        /// their current values.
        /// </summary>
        public void Remove(PhoneSipClientModel instance)
        {
            _Targets.Remove(instance);
        }

    }
}
