/*
 * Bulk-edits the on and off HTTP request URLs of a list of SwitchesSwitchHttpRequestModel targets.
 * Import or MergeValues adopts the targets and sets each URL to the text they all share, or to
 * null when any two differ. A non-null URL set here is written at once into every target and
 * flagged as changed. CopyData later writes only the flagged URLs into other models, so null means
 * leave as is.
 */
using BridaRex.Notification;
using System.Collections.Generic;
using HeliosLibrary.Models.Validation;
using HeliosLibrary.Models.Validation.Validators;

namespace HeliosLibrary.Models.TerminalSettings
{
    /// <summary>
    /// BulkSwitchesSwitchHttpRequestModel
    /// </summary>
    public class BulkSwitchesSwitchHttpRequestModel
        : BaseTerminalSettingsModel
    {
        #region Fields

        private string _OnUrl;
        /// <summary>
        /// Set only when OnUrl last received a non-null value; CopyData checks it so that a mixed
        /// or unset URL is not written out.
        /// </summary>
        private bool _OnUrlChanged;

        private string _OffUrl;
        private bool _OffUrlChanged;

        /// <summary>
        /// The setters write into this list; MergeValues replaces it with the caller's list
        /// reference.
        /// </summary>
        private List<SwitchesSwitchHttpRequestModel> _Targets = new List<SwitchesSwitchHttpRequestModel>();

        #endregion

        #region Properties

        [Notify]
        [_db_validator_httpcmd(Cardinality.AllowNull)]
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.StringLengthValidator(0, 255)]
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.IgnoreNulls]
        public string OnUrl
        {
            get
            {
                return _OnUrl;
            }
            set
            {
                _OnUrl = value;
                _OnUrlChanged = (value != null);
                // Null updates only this model, since it stands for differing target URLs rather
                // than a value to apply.
                if (value != null)
                    foreach (SwitchesSwitchHttpRequestModel target in _Targets)
                        target.OnUrl = value;
            }
    	}

        [Notify]
        [_db_validator_httpcmd(Cardinality.AllowNull)]
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.StringLengthValidator(0, 255)]
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.IgnoreNulls]
        public string OffUrl
        {
            get
            {
                return _OffUrl;
            }
            set
            {
                _OffUrl = value;
                _OffUrlChanged = (value != null);
                if (value != null)
                    foreach (SwitchesSwitchHttpRequestModel target in _Targets)
                        target.OffUrl = value;
            }
    	}


        #endregion

        #region Methods

        /// <summary>
        /// Copy to items from collection
        /// </summary>
        /// <param name="targets">Destination items</param>
        public void CopyData(IEnumerable<SwitchesSwitchHttpRequestModel> targets)
        {
            foreach (SwitchesSwitchHttpRequestModel target in targets)
            {
                this.CopyData(target);
            }
        }

        public void CopyData(SwitchesSwitchHttpRequestModel target)
        {
            // An empty string counts as a value here and is copied, clearing the target's URL;
            // only null is skipped.
            if (this._OnUrlChanged)
            	target.OnUrl = this.OnUrl;
            if (this._OffUrlChanged)
            	target.OffUrl = this.OffUrl;
        }

        public void Import(SwitchesSwitchHttpRequestModel import)
        {
            Import(new List<SwitchesSwitchHttpRequestModel>(){ import });
        }

        public void Import(List<SwitchesSwitchHttpRequestModel> import)
        {
            if (import == null || import.Count == 0)
                return;
            // New items join the current ones, and both URLs are recomputed across the whole list.
            this._Targets.AddRange(import);
            MergeValues(_Targets);
        }

        public void MergeValues(List<SwitchesSwitchHttpRequestModel> collection)
        {
            if (collection == null || collection.Count == 0)
                return;
            // Set first so that the property assignments below push into this collection.
            this._Targets = collection; 
            // Strings are compared by content: URLs "a","a" keep "a", while "a","b" give null at
            // the first mismatch.
            var checkOnUrl = collection[0].OnUrl;
            for (int i = 1; i < collection.Count; i++)
                if (checkOnUrl != collection[i].OnUrl)
                {
                    checkOnUrl = null;
                    break;
                }
            // The setter writes a shared URL back into each target and flags it for CopyData; a
            // mixed result leaves the flag cleared.
            OnUrl = checkOnUrl;
            var checkOffUrl = collection[0].OffUrl;
            for (int i = 1; i < collection.Count; i++)
                if (checkOffUrl != collection[i].OffUrl)
                {
                    checkOffUrl = null;
                    break;
                }
            OffUrl = checkOffUrl;
        }

        public void Remove(SwitchesSwitchHttpRequestModel instance)
        {
            // The merged URLs are not recomputed after a removal.
            this._Targets.Remove(instance);
        }

        #endregion
    }
}
