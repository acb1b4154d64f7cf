/*
 * Lets a group of display project entries be edited as one: Id, Time and Description each hold the
 * value all entries share, or null when they differ. MergeValues, reached directly or through
 * Import, recomputes these and assigns them through the setters, which push any non-null value to
 * every grouped entry. CopyData writes Id and Time whenever they hold a value and Description only
 * when its changed flag is set.
 */
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class BulkStateDisplayProjectModel : BaseTerminalSettingsModel
    {
        private List<StateDisplayProjectModel> _Targets = new List<StateDisplayProjectModel>();

        #region Bulk Copyable Properties

        private uint? _Id;
        /// <summary>
        /// The range spans every uint, so any non-null Id passes; IgnoreNulls lets the null of a
        /// mixed group through.
        /// </summary>
        [RangeValidator((uint)0, RangeBoundaryType.Inclusive, uint.MaxValue, RangeBoundaryType.Inclusive)]
        [IgnoreNulls()]
        public uint? Id
        {
            get { return _Id; }
            set
            {
                _Id = value;
                // A null Id leaves every entry's own Id untouched; otherwise the unwrapped value
                // is written to each.
                if (value.HasValue)
                {
                    foreach (var target in _Targets)
                    {
                        target.Id = value.Value;
                    }
                }
            }
        }

        private string _Time;
        /// <summary>
        /// This attribute sits on a string property and checks that the text converts to a uint,
        /// which covers the range 0 to uint.MaxValue.
        /// </summary>
        [TypeConversionValidator(typeof(uint))]
        [IgnoreNulls()]
        public string Time
        {
            get { return _Time; }
            set
            {
                _Time = value;
                if (value != null)
                {
                    foreach (var target in _Targets)
                    {
                        target.Time = value;
                    }
                }
            }
        }

        private string _Description;
        /// <summary>
        /// Set exactly when Description holds a non-null value; Id and Time have no such flag, and
        /// CopyData tests their values instead.
        /// </summary>
        private bool _DescriptionChanged;
        [StringLengthValidator(0, 255)]
        [IgnoreNulls()]
        public string Description
        {
            get { return _Description; }
            set
            {
                _Description = value;
                _DescriptionChanged = value != null;
                if (value != null)
                {
                    foreach (var target in _Targets)
                    {
                        target.Description = value;
                    }
                }
            }
        }

        #endregion

        #region Bulk Operations

        public void CopyData(IEnumerable<StateDisplayProjectModel> targets)
        {
            foreach (var target in targets)
            {
                CopyData(target);
            }
        }

        public void CopyData(StateDisplayProjectModel target)
        {
            if (Id != null)
            {
                // The cast unwraps the nullable and runs only after the null check above.
                target.Id = (uint)this.Id;
            }

            if (Time != null)
            {
                target.Time = this.Time;
            }

            if (_DescriptionChanged)
            {
                target.Description = this.Description;
            }

        }

        public void Import(StateDisplayProjectModel import)
        {
            Import(new List<StateDisplayProjectModel>() { import });
        }

        /// <summary>
        /// Null or empty input changes nothing; otherwise entries are appended and all three shared
        /// values are recomputed across the whole group.
        /// </summary>
        public void Import(List<StateDisplayProjectModel> import)
        {
            if (import == null || import.Count == 0)
                return;

            _Targets.AddRange(import);
            MergeValues(_Targets);
        }

        public void MergeValues(List<StateDisplayProjectModel> collection)
        {
            if (collection == null || collection.Count == 0)
                return;

            // Replacing _Targets before the setters run makes them write to this collection, which
            // from now on is the caller's own list.
            _Targets = collection;

            //
            // Id
            // 
            uint? firstIdValue = collection[0].Id;
            // The nullable != treats two nulls as equal and null against a number as different, so
            // Ids 5, 5, 7 merge to null and 5, 5, 5 merge to 5.
            for (int i = 1; i < collection.Count; i++)
            {
                if (firstIdValue != collection[i].Id)
                {
                    firstIdValue = null;
                    break;
                }
            }
            Id = firstIdValue;
            //
            // Time
            // 
            string firstTimeValue = collection[0].Time;
            for (int i = 1; i < collection.Count; i++)
            {
                if (firstTimeValue != collection[i].Time)
                {
                    firstTimeValue = null;
                    break;
                }
            }
            // Time has no changed flag, so a null here only stops the push to entries; CopyData
            // then skips Time because it reads null.
            Time = firstTimeValue;
            //
            // Description
            // 
            string firstDescriptionValue = collection[0].Description;
            for (int i = 1; i < collection.Count; i++)
            {
                if (firstDescriptionValue != collection[i].Description)
                {
                    firstDescriptionValue = null;
                    break;
                }
            }
            Description = firstDescriptionValue;
        }

        /// <summary>
        /// The shared values are not recomputed after removal.
        /// </summary>
        public void Remove(StateDisplayProjectModel instance)
        {
            _Targets.Remove(instance);
        }

        #endregion
    }
}
