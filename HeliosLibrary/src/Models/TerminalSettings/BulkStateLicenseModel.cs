/*
 * Presents one editable set of license values (key validity, remaining time, features word) for
 * many StateLicenseModel targets at once. Import or MergeValues sets the target list and reduces
 * each field to the value all targets share, or to null when they disagree. Later setting a
 * property with a concrete value writes it into every target, so all of them are edited in one
 * step. CopyData pushes the current non-null values into targets passed in directly, apart from
 * the stored list.
 */
using System;
using System.Collections.Generic;
using BridaRex.Notification;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using HeliosLibrary.Models.Validation.Validators;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class BulkStateLicenseModel : BaseTerminalSettingsModel
    {
        #region [Fields]

        private bool? _KeyValid;
        private int? _RamainingTime;
        // Featured supported by the license
        private uint? _FeaturesWord;

        #endregion

        #region [C. Tor]

        public BulkStateLicenseModel()
        {

        }

        #endregion

        #region [I. Properties]

        [Notify]
        public bool? KeyValid
        {
            get { return _KeyValid; }
            set
            {
                _KeyValid = value;
                // Only a concrete value is pushed to each target; null stands for mixed values and
                // leaves the targets as they are.
                if (value.HasValue)
                    foreach (StateLicenseModel target in _Targets)
                        target.KeyValid = value.Value;
            }
        }
        [Notify]
        [IgnoreNulls]
        [RangeValidator(0, RangeBoundaryType.Inclusive, Int32.MaxValue, RangeBoundaryType.Inclusive)]
        public int? RamainingTime
        {
            get { return _RamainingTime; }
            set
            {
                _RamainingTime = value;
                if (value.HasValue)
                    foreach (StateLicenseModel target in _Targets)
                        target.RamainingTime = value.Value;
            }
        }
        [Notify]
        [IgnoreNulls]
        [RangeValidator(0, RangeBoundaryType.Inclusive, UInt32.MaxValue, RangeBoundaryType.Inclusive)]
        public uint? FeaturesWord
        {
            get { return _FeaturesWord; }
            set
            {
                _FeaturesWord = value;
                if (value.HasValue)
                    foreach (StateLicenseModel target in _Targets)
                        target.FeaturesWord = value.Value;
            }
        }

        #endregion

        /// <summary>
        /// These are the targets the property setters write through to. MergeValues replaces this
        /// with the caller's list by reference, so later Import and Remove calls change that same
        /// list.
        /// </summary>
        private List<StateLicenseModel> _Targets = new List<StateLicenseModel>();
        public void CopyData(IEnumerable<StateLicenseModel> targets)
        {
            foreach (StateLicenseModel target in targets)
                CopyData(target);
        }
        /// <summary>
        /// Copies only fields that currently hold a single value; a field left null by a
        /// disagreeing merge keeps the target's own value.
        /// </summary>
        public void CopyData(StateLicenseModel target)
        {
            if (KeyValid.HasValue)
                target.KeyValid = KeyValid.Value;
            if (RamainingTime.HasValue)
                target.RamainingTime = RamainingTime.Value;
            if (FeaturesWord.HasValue)
                target.FeaturesWord = FeaturesWord.Value;
        }
        public void Import(StateLicenseModel import)
        {
            Import(new List<StateLicenseModel>() { import });
        }
        /// <summary>
        /// Appends to the existing targets rather than replacing them, then re-merges over the
        /// whole list, so importing a target whose values differ turns those fields to null.
        /// </summary>
        public void Import(List<StateLicenseModel> import)
        {
            // Empty data
            if (import == null || import.Count == 0)
                return;
            _Targets.AddRange(import);
            // Update values
            MergeValues(_Targets);
        }

        public void MergeValues(List<StateLicenseModel> collection)
        {
            // Empty data
            if (collection == null || collection.Count == 0)
                return;
            // Set target list
            _Targets = collection;
            #region [Merge Values]
            #region [Key Valid]
            {
                // Starts from the first element and compares each later one; the first mismatch
                // makes the field null. Example: remaining times 10, 10, 20 give null, while
                // feature words 5, 5, 5 give 5, which the setter then writes back to every target.
                bool? keyValid = collection[0].KeyValid;
                for (int i = 1; i < collection.Count; i++)
                    if (keyValid.Value != collection[i].KeyValid)
                    {
                        keyValid = null;
                        break;
                    }
                KeyValid = keyValid;
            }
            #endregion
            #region[Remaining Time]
            {
                int? keyValid = collection[0].RamainingTime;
                for (int i = 1; i < collection.Count; i++)
                    if (keyValid.Value != collection[i].RamainingTime)
                    {
                        keyValid = null;
                        break;
                    }
                RamainingTime = keyValid;
            }
            #endregion
            #region[Features Word]
            {
                uint? keyValid = collection[0].FeaturesWord;
                for (int i = 1; i < collection.Count; i++)
                    if (keyValid.Value != collection[i].FeaturesWord)
                    {
                        keyValid = null;
                        break;
                    }
                FeaturesWord = keyValid;
            }
            #endregion
            #endregion
        }

        /// <summary>
        /// Only drops the instance from the target list; the merged values are not recomputed, so
        /// they can still reflect the removed target.
        /// </summary>
        public void Remove(StateLicenseModel instance)
        {
            _Targets.Remove(instance);
        }
    }
}
