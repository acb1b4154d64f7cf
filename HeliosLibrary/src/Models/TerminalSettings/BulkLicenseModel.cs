/*
 * Lets one object stand in for several LicenseModel instances in a bulk editing dialog. Import or
 * MergeValues collects the targets and sets Key to the value they all share, or to null when they
 * differ. Assigning a non-null Key writes it straight through to every collected target. CopyData
 * writes Key to a target only after a non-null value has been set, so a field left with mixed
 * values leaves the targets unchanged.
 */
using System.Collections.Generic;

using HeliosLibrary.Models;
using HeliosLibrary.Models.Validation;
using HeliosLibrary.Models.Validation.Validators;

using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

using BridaRex.Notification;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class BulkLicenseModel : BaseTerminalSettingsModel
    {
        private List<LicenseModel> _Targets = new List<LicenseModel>();

        private string _Key;
        [_db_validator_lickey(Cardinality.AllowNull)]
        [IgnoreNulls()]
        [StringLengthValidator(0, 64)]
        [Notify()]
        public string Key
        {
            get { return _Key; }
            set
            {
                _Key = value;
                // A null Key, which MergeValues sets for mixed values, clears the flag so CopyData
                // skips its targets.
                _KeyChanged = value != null;
                if (value != null)
                {
                    foreach (LicenseModel target in _Targets)
                    {
                        target.Key = value;
                    }
                }
            }
        }
        private bool _KeyChanged; // Backing field used in bulk editing to trigger a change only if the user typed something.

        #region Methods used in Bulk Editing Dialog
        public void CopyData(IEnumerable<LicenseModel> targets)
        {
            foreach (LicenseModel target in targets)
            {
                this.CopyData(target);
            }
        }
        public void CopyData(LicenseModel target)
        {
            if (_KeyChanged)
            {
                target.Key = this.Key;
            }
        }

        public void Import(LicenseModel import)
        {
            this.Import(new List<LicenseModel>() { import });
        }
        public void Import(List<LicenseModel> import)
        {
            if (import == null || import.Count == 0)
            {
                return;
            }
            // Existing targets are kept, and the new ones are appended before the combined list is
            // merged.
            _Targets.AddRange(import);
            MergeValues(_Targets);
        }
        public void MergeValues(List<LicenseModel> collection)
        {
            if (collection == null || collection.Count == 0)
            {
                return;
            }
            // The caller's list object itself becomes the target list, so later Import and Remove
            // calls change that same list.
            this._Targets = collection;

            // Keys "A","A" yield "A"; keys "A","B" stop at the second item and yield null.
            string returnValue = collection[0].Key;
            for (int x = 1; x < collection.Count; x++)
            {
                if (returnValue != collection[x].Key)
                {
                    returnValue = null;
                    break;
                }
            }
            this.Key = returnValue;
        }
        public void Remove(LicenseModel instance)
        {
            this._Targets.Remove(instance);
        }
        #endregion
    }
}
