/*
 * Edits the display settings of several DisplayModel targets at once. Import adds targets and
 * MergeValues reduces each setting to one nullable value: the shared value when all targets agree,
 * or null when they differ or there are none. Setting a property later writes a non-null value
 * straight through to every target. CopyData pushes only the non-null values onto other models, so
 * settings left mixed keep each target's own value.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System;
using System.Collections.Generic;
using BridaRex.Notification;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class BulkDisplayModel : BaseTerminalSettingsModel
    {

		#region Private members

		private Boolean? _Enabled;
		private int? _IdleTime1;
		private int? _IdleTime2;
		private int? _SearchMode;
		/// <summary>
		/// Targets edited together; starts empty, so setting a property before Import only stores
		/// the value. MergeValues replaces this with the list it is given.
		/// </summary>
		private List<DisplayModel> _Targets = new List<DisplayModel>();
        
        #endregion

        #region Public properties

        [Notify]
        public Boolean? Enabled {
            get { return _Enabled; }
            // A null value (mixed) is stored but leaves the targets unchanged; a non-null value
            // overwrites every target.
            set { _Enabled = value; foreach (DisplayModel tempTarget in _Targets) { if (_Enabled.HasValue) { tempTarget.Enabled = _Enabled.Value; } } }
        }

        /// <summary>
        /// IgnoreNulls lets a null (mixed) value pass validation; only a concrete value is
        /// range-checked.
        /// </summary>
        [Notify]
        [IgnoreNulls]
        [RangeValidator(1, RangeBoundaryType.Inclusive, 7200, RangeBoundaryType.Inclusive)]
        public int? IdleTime1 {
            get { return _IdleTime1; }
			set { _IdleTime1 = value; foreach (DisplayModel tempTarget in _Targets) { if (_IdleTime1.HasValue) { tempTarget.IdleTime1 = _IdleTime1.Value; } } }
        }

		[Notify]
		[IgnoreNulls]
		[RangeValidator(1, RangeBoundaryType.Inclusive, 120, RangeBoundaryType.Inclusive)]
		public int? IdleTime2
		{
            get { return _IdleTime2; }
            set { _IdleTime2 = value; foreach (DisplayModel tempTarget in _Targets) { if (_IdleTime2.HasValue) { tempTarget.IdleTime2 = _IdleTime2.Value; } } }
        }

		[Notify]
		[IgnoreNulls]
		[RangeValidator(0, RangeBoundaryType.Inclusive, 1, RangeBoundaryType.Inclusive)]
		public int? SearchMode
		{
			get { return _SearchMode; }
			set { _SearchMode = value; foreach (DisplayModel tempTarget in _Targets) { if (_SearchMode.HasValue) { tempTarget.SearchMode = _SearchMode.Value; } } }
        }
  
        #endregion

		#region Public methods

		/// <summary>
		/// Applies the single-target overload to each element in order; targets must not be null.
		/// </summary>
		public void CopyData( IEnumerable<DisplayModel> targets)
		{
            foreach (var target in targets)
            {
                this.CopyData(target);
            }
		}

        /// <summary>
        /// Only settings that hold a value are copied. With IdleTime1 null and SearchMode 1, for
        /// example, the target keeps its own IdleTime1 and gets SearchMode 1.
        /// </summary>
        public void CopyData( DisplayModel target)
		{

				if (this.Enabled.HasValue)
				{
					target.Enabled = this.Enabled.Value;
				}

				if (this.IdleTime1.HasValue)
				{
					target.IdleTime1 = this.IdleTime1.Value;
				}

				if (this.IdleTime2.HasValue)
				{
					target.IdleTime2 = this.IdleTime2.Value;
				}

				if (this.SearchMode.HasValue)
				{
					target.SearchMode = this.SearchMode.Value;
				}
		}

		#endregion

      #region Public methods
      public void Import(DisplayModel import)
{
   this.Import(new List<DisplayModel>(){import});
}

/// <summary>
/// A null or empty list changes nothing. Otherwise the new models are appended and the merged
/// values are worked out again over all targets, old and new.
/// </summary>
public void Import(List<DisplayModel> import)
{
    if (import == null || import.Count == 0)
        return;

    // No duplicate check: the same instance added twice is held twice.
    this._Targets.AddRange(import);

    this.MergeValues(this._Targets);
}


/// <summary>
/// Each block below starts from the first element's value and falls to null at the first element
/// that differs. IdleTime1 of 600, 600, 300 gives null; Enabled of true, true, true gives true.
/// </summary>
public void MergeValues(List<DisplayModel> collection)
{
    if (collection == null || collection.Count == 0)
        return;

    // The list object itself is kept, not copied, so later changes to the caller's list change the
    // targets too.
    this._Targets = collection;

    

                {
                    Nullable<bool> currentValue = new Nullable<bool>(collection[0].Enabled);
                    for (int index = 1; index < collection.Count; index++)
                    {
                        if (currentValue != collection[index].Enabled)
                        {
                            currentValue = null;
                            break;
                        }
                    }

                    // Assigning through the property also writes a common value back to the
                    // targets, which already hold it; null writes nothing.
                    this.Enabled = currentValue;
                }
                

                {
                    Nullable<int> currentValue = new Nullable<int>(collection[0].IdleTime1);
                    for (int index = 1; index < collection.Count; index++)
                    {
                        if (currentValue != collection[index].IdleTime1)
                        {
                            currentValue = null;
                            break;
                        }
                    }

                    this.IdleTime1 = currentValue;
                }
                

                {
                    Nullable<int> currentValue = new Nullable<int>(collection[0].IdleTime2);
                    for (int index = 1; index < collection.Count; index++)
                    {
                        if (currentValue != collection[index].IdleTime2)
                        {
                            currentValue = null;
                            break;
                        }
                    }

                    this.IdleTime2 = currentValue;
                }
                

                {
                    Nullable<int> currentValue = new Nullable<int>(collection[0].SearchMode);
                    for (int index = 1; index < collection.Count; index++)
                    {
                        if (currentValue != collection[index].SearchMode)
                        {
                            currentValue = null;
                            break;
                        }
                    }

                    this.SearchMode = currentValue;
                }
                
}

/// <summary>
/// The merged values are not recomputed, so they can go stale until Import or MergeValues runs
/// again.
/// </summary>
public void Remove(DisplayModel instance)
        {
            this._Targets.Remove(instance);
        }
#endregion


    }
}
