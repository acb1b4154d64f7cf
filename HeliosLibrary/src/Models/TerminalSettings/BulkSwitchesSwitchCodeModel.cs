/*
 * Lets one editor set a switch code, access mode and profile across a list of
 * SwitchesSwitchCodeModel targets at once. Import or MergeValues adopts the targets and derives
 * each field from them: a value shared by every target is kept, and a value that differs between
 * targets becomes null. Each setter pushes a non-null value straight into every target, while null
 * changes only this model and so stands for mixed or untouched. CopyData follows the same rule for
 * other models and writes only the fields this model holds a value for.
 */
using BridaRex.Notification;
using System.Collections.Generic;
using HeliosLibrary.Models.Validation;
using HeliosLibrary.Models.Validation.Validators;

namespace HeliosLibrary.Models.TerminalSettings
{
    /// <summary>
    /// BulkSwitchesSwitchCodeModel
    /// </summary>
    public class BulkSwitchesSwitchCodeModel
        : BaseTerminalSettingsModel
    {
        #region Fields

        /// <summary>
        /// MergeValues does not derive this field, and only a non-null assignment reaches the
        /// targets.
        /// </summary>
        private TimeProfileModel _ProfileRef;

        private string _Code;
        /// <summary>
        /// True only while the last value given to Code was non-null; CopyData reads this flag to
        /// decide whether to write Code.
        /// </summary>
        private bool _CodeChanged;

        private int? _AccessMode;

        private int? _Profile;

        /// <summary>
        /// The setters write into this list. MergeValues replaces it with the list reference it is
        /// given, so the caller's list is shared, not copied.
        /// </summary>
        private List<SwitchesSwitchCodeModel> _Targets = new List<SwitchesSwitchCodeModel>();

        #endregion

        #region Properties

        public TimeProfileModel ProfileRef
        {
            get
            {
                return _ProfileRef;
            }
            set
            {
                _ProfileRef = value;
                // A null assignment updates only this model and leaves each target's own profile
                // in place.
                if (value != null)
                    foreach (SwitchesSwitchCodeModel target in _Targets)
                        target.ProfileRef = value;
            }
    	}

        [Notify]
        [_db_validator_numcode(Cardinality.AllowNull)]
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.StringLengthValidator(0, 15)]
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.IgnoreNulls]
        public string Code
        {
            get
            {
                return _Code;
            }
            set
            {
                _Code = value;
                _CodeChanged = (value != null);
                if (value != null)
                    foreach (SwitchesSwitchCodeModel target in _Targets)
                        target.Code = value;
            }
    	}

        [Notify]
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeValidator(0, Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeBoundaryType.Inclusive, 2, Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeBoundaryType.Inclusive)]
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.IgnoreNulls]
        public int? AccessMode
        {
            get
            {
                return _AccessMode;
            }
            set
            {
                _AccessMode = value;
                // Targets hold a plain int, so only a concrete value can be pushed; null stays in
                // this model as the mixed state.
                if (value != null)
                    foreach (SwitchesSwitchCodeModel target in _Targets)
                        target.AccessMode = value.Value;
            }
    	}

        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeValidator(-1, Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeBoundaryType.Inclusive, 19, Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeBoundaryType.Inclusive)]
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.IgnoreNulls]
        public int? Profile
        {
            get
            {
                return _Profile;
            }
            set
            {
                _Profile = value;
                if (value != null)
                    foreach (SwitchesSwitchCodeModel target in _Targets)
                        target.Profile = value.Value;
            }
    	}


        #endregion

        #region Methods

        /// <summary>
        /// Copy to items from collection
        /// </summary>
        /// <param name="targets">Destination items</param>
        public void CopyData(IEnumerable<SwitchesSwitchCodeModel> targets)
        {
            foreach (SwitchesSwitchCodeModel target in targets)
            {
                this.CopyData(target);
            }
        }

        public void CopyData(SwitchesSwitchCodeModel target)
        {
            // Fields never given a value, or left mixed by MergeValues, are skipped so each target
            // keeps its own setting.
            if (this._CodeChanged)
            	target.Code = this.Code;
            if (this.AccessMode != null)
                target.AccessMode = this.AccessMode.Value;
            if (this.Profile != null)
                target.Profile = this.Profile.Value;
        }

        public void Import(SwitchesSwitchCodeModel import)
        {
            // Wraps the single item so it takes the same append-and-merge path as a list.
            Import(new List<SwitchesSwitchCodeModel>(){ import });
        }

        public void Import(List<SwitchesSwitchCodeModel> import)
        {
            if (import == null || import.Count == 0)
                return;
            // Appends to the existing targets and then recomputes every field over old and new
            // items together; for example, targets with code "12" plus an import with "34" turn
            // Code into null.
            this._Targets.AddRange(import);
            MergeValues(_Targets);
        }

        public void MergeValues(List<SwitchesSwitchCodeModel> collection)
        {
            if (collection == null || collection.Count == 0)
                return;
            // This assignment must come before the property assignments below, because their
            // setters push into _Targets; done later, the values would go to the previous list.
            this._Targets = collection; 
            // Starts from the first item and drops to null at the first mismatch: codes
            // "12","12","12" give "12", while "12","34","12" give null at the second item.
            var checkCode = collection[0].Code;
            for (int i = 1; i < collection.Count; i++)
                if (checkCode != collection[i].Code)
                {
                    checkCode = null;
                    break;
                }
            // Assigning through the setter also writes a shared value back into every target and
            // marks Code as changed, so a later CopyData spreads it; a null result clears the
            // flag.
            Code = checkCode;
            // Target access modes are plain ints, so the first item always gives a value and only
            // a mismatch can make it null.
            var checkAccessMode = new int?(collection[0].AccessMode);
            for (int i = 1; i < collection.Count; i++)
                if (checkAccessMode.Value != collection[i].AccessMode)
                {
                    checkAccessMode = null;
                    break;
                }
            AccessMode = checkAccessMode;
            var checkProfile = new int?(collection[0].Profile);
            for (int i = 1; i < collection.Count; i++)
                if (checkProfile.Value != collection[i].Profile)
                {
                    checkProfile = null;
                    break;
                }
            Profile = checkProfile;
        }

        public void Remove(SwitchesSwitchCodeModel instance)
        {
            // Only drops the item; the merged values stay as they are until MergeValues or Import
            // runs again.
            this._Targets.Remove(instance);
        }

        #endregion
    }
}
