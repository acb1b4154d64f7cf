/*
 * Edits several installed-card entries at once by presenting a single set of nullable values over
 * a shared target list. Import or MergeValues fills that list and collapses each field to the
 * common value of all targets, or null when they differ. Assigning a non-null value to a property
 * writes it straight into every target. CopyData instead pushes only the non-null fields onto
 * other entries. Because of this, null is never written through to a target; it only marks a field
 * as mixed or unset.
 */
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using BridaRex.Notification;
using HeliosLibrary.Models.Validation;
using HeliosLibrary.Models.Validation.Validators;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class BulkCardReaderInstalledCardModel : BaseTerminalSettingsModel
    {
        private TimeProfileModel _ProfileRef;
        private bool? _Enabled;
        private string _Id;
        /// <summary>
        /// Holds true while Id was last set to a non-null value, and CopyData copies Id only in
        /// that case.
        /// </summary>
        private bool _IdChanged;
        private int? _Profile;
        private string _Info;
        private bool _InfoChanged;

        [Notify]
        public TimeProfileModel ProfileRef
        {
            get { return _ProfileRef; }
            set
            {
                _ProfileRef = value;
                // A null reference is kept locally but not pushed, so clearing the bulk value
                // leaves each target's own profile reference in place.
                if (value != null)
                {
                    foreach (CardReaderInstalledCardModel target in _Targets)
                        target.ProfileRef = value;
                }
            }
        }
        [Notify]
        public bool? Enabled
        {
            get { return _Enabled; }
            set
            {
                _Enabled = value;
                if (value != null)
                {
                    foreach (CardReaderInstalledCardModel target in _Targets)
                        target.Enabled = (bool)value;
                }
            }
        }
        [StringLengthValidator(0, 32)]
        [IgnoreNulls()]
        [_db_validator_cardid(Cardinality.AllowNull)]
        [Notify]
        public string Id
        {
            get { return _Id; }
            set
            {
                _Id = value;
                // The flag is updated before the loop, so an Id of null from MergeValues also
                // stops CopyData from overwriting the targets' ids.
                _IdChanged = value != null;
                if (value != null)
                {
                    foreach (CardReaderInstalledCardModel target in _Targets)
                        target.Id = value;
                }
            }
        }
        /// <summary>
        /// Accepts -1 through 19 inclusive, the same range as the single entry; IgnoreNulls lets
        /// the mixed state pass validation.
        /// </summary>
        [RangeValidator(-1, RangeBoundaryType.Inclusive, 19, RangeBoundaryType.Inclusive)]
        [IgnoreNulls()]
        [Notify]
        public int? Profile
        {
            get { return _Profile; }
            set
            {
                _Profile = value;
                if (value != null)
                {
                    foreach (CardReaderInstalledCardModel target in _Targets)
                        target.Profile = (int)value;
                }
            }
        }
        [StringLengthValidator(0, 128)]
        [IgnoreNulls()]
        [Notify]
        public string Info
        {
            get { return _Info; }
            set
            {
                _Info = value;
                _InfoChanged = value != null;
                if (value != null)
                {
                    foreach (CardReaderInstalledCardModel target in _Targets)
                        target.Info = value;
                }
            }
        }
        public void CopyData(IEnumerable<CardReaderInstalledCardModel> targets)
        {
            foreach (CardReaderInstalledCardModel target in targets)
            {
                // Each target gets the same non-null fields; an empty sequence changes nothing.
                CopyData(target);
            }
        }
        public void CopyData(CardReaderInstalledCardModel target)
        {
            // ProfileRef is not copied here; only Enabled, Id, Profile and Info can reach the
            // target.
            if (Enabled != null)
                target.Enabled = (bool)Enabled;
            if (_IdChanged) target.Id = Id;
            if (Profile != null)
                target.Profile = (int)Profile;
            if (_InfoChanged) target.Info = Info;
        }
        public void Import(CardReaderInstalledCardModel import)
        {
            Import(new List<CardReaderInstalledCardModel>() { import });
        }
        public void Import(List<CardReaderInstalledCardModel> import)
        {
            // An empty or null list returns early, leaving both the targets and the merged values
            // untouched.
            if (import == null || import.Count == 0)
                return;
            _Targets.AddRange(import);
            // Recomputes over old and new entries together, so one differing import turns a shared
            // field back to null.
            MergeValues(_Targets);
        }
        public void MergeValues(List<CardReaderInstalledCardModel> collection)
        {
            if (collection == null || collection.Count == 0)
                return;
            // The caller's list becomes the target list itself, without a copy, and it is assigned
            // before the setters below so they write to these entries.
            _Targets = collection;
            // Each field keeps the first entry's value only if all others match; for example,
            // Enabled true, true, false gives null, while Profile 3, 3, 3 gives 3.
            bool? enable = collection[0].Enabled;
            for (int i = 1; i < collection.Count; i++)
            {
                if (enable != collection[i].Enabled)
                {
                    enable = null;
                    break;
                }
            }
            // Setting a common value writes it back to every target, where it matches what they
            // already hold.
            Enabled = enable;
            string id = collection[0].Id;
            for (int i = 1; i < collection.Count; i++)
            {
                if (id != collection[i].Id)
                {
                    id = null;
                    break;
                }
            }
            Id = id;
            int? profile = collection[0].Profile;
            for (int i = 1; i < collection.Count; i++)
            {
                if (profile != collection[i].Profile)
                {
                    profile = null;
                    break;
                }
            }
            Profile = profile;
            string info = collection[0].Info;
            for (int i = 1; i < collection.Count; i++)
            {
                if (info != collection[i].Info)
                {
                    info = null;
                    break;
                }
            }
            Info = info;
        }
        public void Remove(CardReaderInstalledCardModel instance)
        {
            // The merged values are not recomputed, so they still reflect the removed entry until
            // MergeValues runs again.
            _Targets.Remove(instance);
        }

        /// <summary>
        /// Initialised to an empty list so the property setters can loop safely before any Import.
        /// </summary>
        private List<CardReaderInstalledCardModel> _Targets = new List<CardReaderInstalledCardModel>();
    }
}
