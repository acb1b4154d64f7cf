/*
 * Edits several PhoneSipUserModel entries at once as if they were one. Each property holds either
 * the value every target shares or null when the targets differ. MergeValues computes these shared
 * values from a list of targets, and Import adds targets to the list and then merges. Setting a
 * property to a non-null value writes it straight into every current target and marks it as
 * changed. CopyData later applies only the marked values to other entries.
 */
using BridaRex.Notification;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System;
using System.Collections.Generic;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class BulkPhoneSipUserModel : BaseTerminalSettingsModel
    {
        /// <summary>
        /// Entries edited together. MergeValues replaces this list with the collection it receives,
        /// and the property setters write non-null values into each entry here.
        /// </summary>
        private List<PhoneSipUserModel> _Targets = new List<PhoneSipUserModel>();

        private String _DisplayName;
        /// <summary>
        /// True only while _DisplayName holds a non-null value, whether it was set directly or
        /// found common by MergeValues. CopyData reads this flag to decide whether to copy
        /// DisplayName.
        /// </summary>
        private bool _DisplayNameChanged = false;
        /// <summary>
        /// With IgnoreNulls, a null value (the targets disagree) skips the 0–256 length check.
        /// </summary>
        [Notify]
        [StringLengthValidator(0, 256)]
        [IgnoreNulls]
        public String DisplayName
        {
            get { return _DisplayName; }
            set
            {
                _DisplayName = value;
                // Null means there is no common value, so clearing the flag stops CopyData from
                // writing null into other entries.
                _DisplayNameChanged = value != null;
                if (null != value)
                {
                    // A non-null assignment overwrites every current target at once. For example,
                    // setting "Lobby" on a bulk model over three entries gives all three the
                    // DisplayName "Lobby".
                    foreach (PhoneSipUserModel target in _Targets)
                    {
                        target.DisplayName = value;
                    }
                }
            }
        }
        private String _Id;
        private bool _IdChanged = false;
        [Notify]
        [IgnoreNulls]
        [StringLengthValidator(0, 256)]
        public String Id
        {
            get { return _Id; }
            set
            {
                _Id = value;
                _IdChanged = value != null;
                if (null != value)
                {
                    foreach (PhoneSipUserModel target in _Targets)
                    {
                        target.Id = value;
                    }
                }
            }
        }
        private String _AuthId;
        private bool _AuthIdChanged = false;
        [Notify]
        [IgnoreNulls]
        [StringLengthValidator(0, 256)]
        public String AuthId
        {
            get { return _AuthId; }
            set
            {
                _AuthId = value;
                _AuthIdChanged = value != null;
                if (null != value)
                {
                    foreach (PhoneSipUserModel target in _Targets)
                    {
                        target.AuthId = value;
                    }
                }
            }
        }
        private String _Password;
        private bool _PasswordChanged = false;
        [Notify]
        [IgnoreNulls]
        [StringLengthValidator(0, 256)]
        public String Password
        {
            get { return _Password; }
            set
            {
                _Password = value;
                _PasswordChanged = value != null;
                if (null != value)
                {
                    foreach (PhoneSipUserModel target in _Targets)
                    {
                        target.Password = value;
                    }
                }
            }
        }
        /// <summary>
        /// Unlike the string properties, this one has no changed flag. Null alone marks
        /// disagreement, and both the setter and CopyData skip it.
        /// </summary>
        private bool? _UseAuthId;
        [Notify]
        public bool? UseAuthId
        {
            get
            {
                return _UseAuthId;
            }
            set
            {
                _UseAuthId = value;
                if (null != value)
                {
                    foreach (PhoneSipUserModel target in _Targets)
                    {
                        target.UseAuthId = value.Value;
                    }
                }
            }
        }

        #region Helpers

        /// <summary>
        /// Applies the marked values to each entry through the single-entry overload. The targets
        /// do not have to be in _Targets.
        /// </summary>
        public void CopyData(IEnumerable<PhoneSipUserModel> targets)
        {
            foreach (PhoneSipUserModel target in targets)
            {
                CopyData(target);
            }
        }

        /// <summary>
        /// Copies only properties whose flag is set or, for UseAuthId, whose value is non-null.
        /// Mixed fields therefore keep each target's own value.
        /// </summary>
        public void CopyData(PhoneSipUserModel target)
        {
            if (_DisplayNameChanged)
            {
                target.DisplayName = DisplayName;
            }
            if (_IdChanged)
            {
                target.Id = Id;
            }
            if (_AuthIdChanged)
            {
                target.AuthId = AuthId;
            }
            if (_PasswordChanged)
            {
                target.Password = Password;
            }
            if (UseAuthId != null)
            {
                target.UseAuthId = UseAuthId.Value;
            }
        }

        /// <summary>
        /// Wraps the single entry in a list so it follows the same add-then-merge path.
        /// </summary>
        public void Import(PhoneSipUserModel import)
        {
            Import(new List<PhoneSipUserModel>() { import });
        }

        public void Import(List<PhoneSipUserModel> import)
        {
            // A null or empty list adds nothing and recomputes nothing, so the existing common
            // values stay.
            if (import == null || import.Count == 0) { return; }
            _Targets.AddRange(import);
            // _Targets itself is passed, so the assignment inside MergeValues keeps the same list,
            // and the common values are recomputed over old and new entries together.
            MergeValues(_Targets);
        }

        /// <summary>
        /// For each property, starts from the first entry's value and keeps it only if every later
        /// entry matches; otherwise the result is null. The result is assigned through the property
        /// setter, which updates the changed flag and writes a shared value back to the targets.
        /// For example, DisplayNames "A", "A", "B" mismatch at index 2, so DisplayName becomes null
        /// and its flag false.
        /// </summary>
        public void MergeValues(List<PhoneSipUserModel> collection)
        {
            // Returning early avoids reading collection[0] on an empty list and leaves _Targets as
            // it was.
            if (collection == null || collection.Count == 0)
                return;

            // The given list itself becomes _Targets, so later setter assignments reach these
            // entries.
            _Targets = collection;

            {
                String value = collection[0].DisplayName;
                for (int index = 1; index < collection.Count; ++index)
                {
                    // String != compares contents, so equal text in different string instances
                    // counts as a match.
                    if (value != collection[index].DisplayName)
                    {
                        value = null;
                        break;
                    }
                }
                DisplayName = value;
            }
            {
                String value = collection[0].Id;
                for (int index = 1; index < collection.Count; ++index)
                {
                    if (value != collection[index].Id)
                    {
                        value = null;
                        break;
                    }
                }
                Id = value;
            }
            {
                String value = collection[0].AuthId;
                for (int index = 1; index < collection.Count; ++index)
                {
                    if (value != collection[index].AuthId)
                    {
                        value = null;
                        break;
                    }
                }
                AuthId = value;
            }
            {
                String value = collection[0].Password;
                for (int index = 1; index < collection.Count; ++index)
                {
                    if (value != collection[index].Password)
                    {
                        value = null;
                        break;
                    }
                }
                Password = value;
            }
            {
                // UseAuthId on the entries is a plain bool, so value starts non-null. value.Value
                // can be read until a mismatch sets value to null and breaks out of the loop.
                bool? value = collection[0].UseAuthId;
                for (int index = 1; index < collection.Count; ++index)
                {
                    if (value.Value != collection[index].UseAuthId)
                    {
                        value = null;
                        break;
                    }
                }
                UseAuthId = value;
            }
        }

        /// <summary>
        /// Removes the entry from _Targets without recomputing the common values. Later setter
        /// assignments no longer reach it.
        /// </summary>
        public void Remove(PhoneSipUserModel instance)
        {
            _Targets.Remove(instance);
        }

        #endregion
    }


}
