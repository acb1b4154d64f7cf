/*
 * Edits one set of outgoing-call settings across a list of PhoneCallsOutgoingModel targets at
 * once. Import adds targets, and MergeValues then recomputes each nullable property: it holds the
 * shared value when every target agrees and null when any differ. Setting a property to a non-null
 * value writes it to every target in the list, while null only clears the bulk value. CopyData
 * pushes the non-null bulk values onto models passed in. The target list is the state all members
 * share, so a value set before Import reaches only the targets held at that moment.
 */
namespace HeliosLibrary.Models.TerminalSettings
{
    using BridaRex.Notification;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using System.Collections.Generic;

    public class BulkPhoneCallsOutgoingModel : BaseTerminalSettingsModel
    {
        /// <summary>
        /// Targets that the setters write through to; MergeValues replaces this reference with the
        /// caller's list.
        /// </summary>
        private List<PhoneCallsOutgoingModel> _Targets = new List<PhoneCallsOutgoingModel>();
        /// <summary>
        /// Each backing field is null when the targets disagree or nothing has been merged yet.
        /// </summary>
        private int? _MaxRingingDuration;
        private int? _MaxCallDuration;
        private int? _MaxAutoDialingCycles;
        private bool? _SuppressCallProgressTones;
        private bool? _AutoCancelMode;
        private bool? _CallNextOnFailure;

        /// <summary>
        /// Applies the same per-model copy to each item in turn; a null sequence throws when the
        /// foreach starts.
        /// </summary>
        public void CopyData(IEnumerable<PhoneCallsOutgoingModel> targets)
        {
            foreach (PhoneCallsOutgoingModel outgoing in targets)
            {
                this.CopyData(outgoing);
            }
        }

        /// <summary>
        /// Only non-null bulk values are copied, so a field left null keeps the target's own value.
        /// For example, with MaxCallDuration 120 and MaxRingingDuration null, a target with ringing
        /// 15 keeps 15 and gets call duration 120.
        /// </summary>
        public void CopyData(PhoneCallsOutgoingModel target)
        {
            if (this.MaxRingingDuration.HasValue)
            {
                target.MaxRingingDuration = this.MaxRingingDuration.Value;
            }
            if (this.MaxCallDuration.HasValue)
            {
                target.MaxCallDuration = this.MaxCallDuration.Value;
            }
            if (this.MaxAutoDialingCycles.HasValue)
            {
                target.MaxAutoDialingCycles = this.MaxAutoDialingCycles.Value;
            }
            if (this.SuppressCallProgressTones.HasValue)
            {
                target.SuppressCallProgressTones = this.SuppressCallProgressTones.Value;
            }
            if (this.AutoCancelMode.HasValue)
            {
                target.AutoCancelMode = this.AutoCancelMode.Value;
            }
            if (this.CallNextOnFailure.HasValue)
            {
                target.CallNextOnFailure = this.CallNextOnFailure.Value;
            }
        }

        /// <summary>
        /// Wraps the single model in a one-item list so both overloads share the same add-and-merge
        /// path.
        /// </summary>
        public void Import(PhoneCallsOutgoingModel import)
        {
            this.Import(new List<PhoneCallsOutgoingModel> { import });
        }

        public void Import(List<PhoneCallsOutgoingModel> import)
        {
            // A null or empty list leaves both the targets and the merged values unchanged.
            if ((import != null) && (import.Count != 0))
            {
                // No duplicate check is made, so the same instance can be held twice.
                this._Targets.AddRange(import);
                // Merges over the whole list, not only the new items. For example, targets already
                // at ringing 30 plus an import at 45 give MaxRingingDuration null.
                this.MergeValues(this._Targets);
            }
        }

        public void MergeValues(List<PhoneCallsOutgoingModel> collection)
        {
            if ((collection != null) && (collection.Count != 0))
            {
                // The caller's list is kept by reference, so later Import and Remove calls change
                // that same list.
                this._Targets = collection;
                // Seeds from the first item and compares the rest, stopping at the first mismatch.
                // For example, 30, 30, 45 becomes null at index 2, while 30, 30, 30 stays 30.
                int? maxRingingDuration = new int?(collection[0].MaxRingingDuration);
                for (int i = 1; i < collection.Count; i++)
                {
                    if (maxRingingDuration.Value != collection[i].MaxRingingDuration)
                    {
                        maxRingingDuration = null;
                        break;
                    }
                }
                // Assigned through the property, so a non-null result is written back to the
                // targets, which already hold that value, and a null result leaves them untouched.
                this.MaxRingingDuration = maxRingingDuration;
                int? maxCallDuration = new int?(collection[0].MaxCallDuration);
                for (int j = 1; j < collection.Count; j++)
                {
                    if (maxCallDuration.Value != collection[j].MaxCallDuration)
                    {
                        maxCallDuration = null;
                        break;
                    }
                }
                this.MaxCallDuration = maxCallDuration;
                int? maxAutoDialingCycles = new int?(collection[0].MaxAutoDialingCycles);
                for (int k = 1; k < collection.Count; k++)
                {
                    if (maxAutoDialingCycles.Value != collection[k].MaxAutoDialingCycles)
                    {
                        maxAutoDialingCycles = null;
                        break;
                    }
                }
                this.MaxAutoDialingCycles = maxAutoDialingCycles;
                bool? suppressCallProgressTones = new bool?(collection[0].SuppressCallProgressTones);
                for (int m = 1; m < collection.Count; m++)
                {
                    if (suppressCallProgressTones.Value != collection[m].SuppressCallProgressTones)
                    {
                        suppressCallProgressTones = null;
                        break;
                    }
                }
                this.SuppressCallProgressTones = suppressCallProgressTones;
                bool? autoCancelMode = new bool?(collection[0].AutoCancelMode);
                for (int n = 1; n < collection.Count; n++)
                {
                    if (autoCancelMode.Value != collection[n].AutoCancelMode)
                    {
                        autoCancelMode = null;
                        break;
                    }
                }
                this.AutoCancelMode = autoCancelMode;
                bool? callNextOnFailure = new bool?(collection[0].CallNextOnFailure);
                for (int p = 1; p < collection.Count; p++)
                {
                    if (callNextOnFailure.Value != collection[p].CallNextOnFailure)
                    {
                        callNextOnFailure = null;
                        break;
                    }
                }
                this.CallNextOnFailure = callNextOnFailure;
            }
        }

        /// <summary>
        /// The merged values are not recomputed here, so a property that became null because of the
        /// removed target stays null even if the remaining targets now agree.
        /// </summary>
        public void Remove(PhoneCallsOutgoingModel instance)
        {
            this._Targets.Remove(instance);
        }

        /// <summary>
        /// IgnoreNulls lets the mixed state pass validation; a non-null value must lie in 5 to 60
        /// inclusive. The setter does no range check itself, so an out-of-range value still reaches
        /// the targets.
        /// </summary>
        [Notify]
        [IgnoreNulls, RangeValidator(5, RangeBoundaryType.Inclusive, 60, RangeBoundaryType.Inclusive)]
        public int? MaxRingingDuration
        {
            get
            {
                return this._MaxRingingDuration;
            }
            set
            {
                // The bulk value is stored first; null stops here without touching any target.
                this._MaxRingingDuration = value;
                if (value.HasValue)
                {
                    foreach (PhoneCallsOutgoingModel model in this._Targets)
                    {
                        model.MaxRingingDuration = value.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Validated as 20 to 3600 inclusive when non-null; like the other setters, a non-null
        /// value overwrites every target.
        /// </summary>
        [Notify]
        [IgnoreNulls, RangeValidator(20, RangeBoundaryType.Inclusive, 3600, RangeBoundaryType.Inclusive)]
        public int? MaxCallDuration
        {
            get
            {
                return this._MaxCallDuration;
            }
            set
            {
                this._MaxCallDuration = value;
                if (value.HasValue)
                {
                    foreach (PhoneCallsOutgoingModel model in this._Targets)
                    {
                        model.MaxCallDuration = value.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Validated as 1 to 9 inclusive when non-null.
        /// </summary>
        [Notify]
        [IgnoreNulls, RangeValidator(1, RangeBoundaryType.Inclusive, 9, RangeBoundaryType.Inclusive)]
        public int? MaxAutoDialingCycles
        {
            get
            {
                return this._MaxAutoDialingCycles;
            }
            set
            {
                this._MaxAutoDialingCycles = value;
                if (value.HasValue)
                {
                    foreach (PhoneCallsOutgoingModel model in this._Targets)
                    {
                        model.MaxAutoDialingCycles = value.Value;
                    }
                }
            }
        }

        /// <summary>
        /// No validator applies; null means the targets disagree or none were merged.
        /// </summary>
        [Notify]
        public bool? SuppressCallProgressTones
        {
            get
            {
                return this._SuppressCallProgressTones;
            }
            set
            {
                this._SuppressCallProgressTones = value;
                if (value.HasValue)
                {
                    foreach (PhoneCallsOutgoingModel model in this._Targets)
                    {
                        model.SuppressCallProgressTones = value.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Same write-through rule as the other flags: true or false is pushed to every target,
        /// null only clears the bulk value.
        /// </summary>
        [Notify]
        public bool? AutoCancelMode
        {
            get
            {
                return this._AutoCancelMode;
            }
            set
            {
                this._AutoCancelMode = value;
                if (value.HasValue)
                {
                    foreach (PhoneCallsOutgoingModel model in this._Targets)
                    {
                        model.AutoCancelMode = value.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Same write-through rule; the merged value comes from the last comparison loop in
        /// MergeValues.
        /// </summary>
        [Notify]
        public bool? CallNextOnFailure
        {
            get
            {
                return this._CallNextOnFailure;
            }
            set
            {
                this._CallNextOnFailure = value;
                if (value.HasValue)
                {
                    foreach (PhoneCallsOutgoingModel model in this._Targets)
                    {
                        model.CallNextOnFailure = value.Value;
                    }
                }
            }
        }
    }
}
