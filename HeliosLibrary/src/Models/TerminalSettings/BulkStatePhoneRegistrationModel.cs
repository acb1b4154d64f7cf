/*
 * Holds the registration settings shared by a group of StatePhoneRegistrationModel targets, using
 * null to mean that the targets disagree or that no value has been given. MergeValues compares
 * every target against the first, keeps a value only when all of them match, and then assigns it
 * through the property setters. Each setter records a non-null value and writes it straight into
 * every target, while a null leaves the targets untouched. CopyData applies the same rule to a
 * target passed in from outside.
 */
namespace HeliosLibrary.Models.TerminalSettings
{
    using System.Collections.Generic;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using BridaRex.Notification;

    public class BulkStatePhoneRegistrationModel : BaseTerminalSettingsModel
    {
        List<StatePhoneRegistrationModel> _Targets = new List<StatePhoneRegistrationModel>();

        private int? _State = null;
        private string _Address = null;
        /// <summary>
        /// True exactly when Address holds a non-null value, which is what CopyData checks before
        /// overwriting a target's address.
        /// </summary>
        private bool _AddressChanged = false;
        private string _Time = null;
        private bool _TimeChanged = false;

        /// <summary>
        /// IgnoreNulls skips validation while the value is null, so a mixed state passes; a set
        /// value must lie from 0 to 3.
        /// </summary>
        [IgnoreNulls]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 3, RangeBoundaryType.Inclusive)]
        public int? State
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
                if (value != null)
                {
                    foreach (var target in _Targets)
                    {
                        // Every target receives the value, so one edit here changes all the
                        // terminals in the group.
                        target.State = (int)value;
                    }
                }
            }
        }

        [StringLengthValidator(0, 255)]
        [IgnoreNulls]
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
                _AddressChanged = (null != value);
                if (value != null)
                {
                    foreach (var target in _Targets)
                    {
                        target.Address = value;
                    }
                }
            }
        }

        [IgnoreNulls]
        [StringLengthValidator(0, 64)]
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
                _TimeChanged = (null != value);
                if (value != null)
                {
                    foreach (var target in _Targets)
                    {
                        target.Time = value;
                    }
                }
            }
        }

        public void CopyData(IEnumerable<StatePhoneRegistrationModel> targets)
        {
            foreach (var target in targets)
            {
                CopyData(target);
            }
        }

        public void CopyData(StatePhoneRegistrationModel target)
        {
            // Only values that are set are copied, so fields that differed across the group keep
            // each target's own value.
            if (State != null)
            {
                target.State = (int)this.State;
            }
            if (_AddressChanged)
            {
                target.Address = this.Address;
            }
            if (_TimeChanged)
            {
                target.Time = this.Time;
            }
        }

        public void Import(StatePhoneRegistrationModel import)
        {
            this.Import(new List<StatePhoneRegistrationModel> { import });
        }

        public void Import(List<StatePhoneRegistrationModel> import)
        {
            if (import == null || import.Count == 0)
            {
                return;
            }
            _Targets.AddRange(import);

            MergeValues(_Targets);
        }

        public void MergeValues(List<StatePhoneRegistrationModel> collection)
        {
            if (collection == null || collection.Count == 0)
            {
                return;
            }
            // Keeps the given list itself, so later edits go to exactly these targets.
            _Targets = collection;

            // Example: states 2, 2, 3 stop at the third entry and leave null, while states 1, 1
            // give 1. A single target yields its own value unchanged.
            int? intVal = collection[0].State;
            for (int i = 1; i < collection.Count; i++)
            {
                if ((int)intVal != collection[i].State)
                {
                    intVal = null;
                    break;
                }
            }
            // Assigning through the setter writes the merged value back into every target, which
            // only restates what they already hold; a null leaves them as they are.
            this.State = intVal;

            string strVal = collection[0].Address;
            for (int i = 1; i < collection.Count; i++)
            {
                if (strVal != collection[i].Address)
                {
                    strVal = null;
                    break;
                }
            }
            this.Address = strVal;

            strVal = collection[0].Time;
            for (int i = 1; i < collection.Count; i++)
            {
                if (strVal != collection[i].Time)
                {
                    strVal = null;
                    break;
                }
            }
            this.Time = strVal;
        }

        public void Remove(StatePhoneRegistrationModel instance)
        {
            _Targets.Remove(instance);
        }
    }
}
