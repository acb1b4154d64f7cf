/*
 * Edits one set of state-phone settings for several StatePhoneModel targets at once. Import adds
 * targets to a list, and MergeValues hands each target's Registration and CurrentCall parts to the
 * two bulk child models. Those children work out the values the targets share and push later edits
 * back to them. Replacing a child through its property setter copies that child's values onto
 * every target held, and Remove rebuilds the children from whatever targets are left.
 */
namespace HeliosLibrary.Models.TerminalSettings
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using BridaRex.Notification;

    public class BulkStatePhoneModel : BaseTerminalSettingsModel
    {
        /// <summary>
        /// Terminals currently being edited. MergeValues replaces this with the list it is given,
        /// so after an outside call this field and the caller share one list.
        /// </summary>
        List<StatePhoneModel> _Targets = new List<StatePhoneModel>();

        private BulkStatePhoneRegistrationModel _Registration;
        private BulkStatePhoneCurrentCallModel _CurrentCall;

        // Defaults
        public BulkStatePhoneModel()
        {
            // Both children start with no targets, so the setters' copy loops run over an empty
            // list here and change nothing.
            Registration = new BulkStatePhoneRegistrationModel
            {
                Terminal = this.Terminal
            };
            CurrentCall = new BulkStatePhoneCurrentCallModel
            {
                Terminal = this.Terminal
            };
        }

        public BulkStatePhoneRegistrationModel Registration
        {
            [Notify]
            get
            {
                return _Registration;
            }
            [Notify]
            set
            {
                _Registration = value;

                // copy data over in case there is already data stored due to set order
                if (value != null)
                {
                    foreach (var target in _Targets)
                    {
                        // Pushes the new child's set values onto each target's own registration
                        // part; the bulk child decides which of its values count as set.
                        Registration.CopyData(target.Registration);
                    }
                }
            }
        }

        public BulkStatePhoneCurrentCallModel CurrentCall
        {
            [Notify]
            get
            {
                return _CurrentCall;
            }
            [Notify]
            set
            {
                _CurrentCall = value;

                // copy data over in case there is already data stored due to set order
                if (value != null)
                {
                    foreach (var target in _Targets)
                    {
                        CurrentCall.CopyData(target.CurrentCall);
                    }
                }
            }
        }

        public void CopyData(IEnumerable<StatePhoneModel> targets)
        {
            foreach (var target in targets)
            {
                CopyData(target);
            }
        }

        public void CopyData(StatePhoneModel target)
        {
            if (this.Registration != null)
            {
                Registration.CopyData(target.Registration);
            }
            if (this.CurrentCall != null)
            {
                CurrentCall.CopyData(target.CurrentCall);
            }
        }

        public void Import(StatePhoneModel import)
        {
            this.Import(new List<StatePhoneModel> { import });
        }

        /// <summary>
        /// A null or empty list is ignored, so Import never clears targets; otherwise the new ones
        /// join the existing ones and the whole list is merged again.
        /// </summary>
        public void Import(List<StatePhoneModel> import)
        {
            if (import == null || import.Count == 0)
            {
                return;
            }
            _Targets.AddRange(import);

            MergeValues(_Targets);
        }

        public void MergeValues(List<StatePhoneModel> collection)
        {
            if (collection == null || collection.Count == 0)
            {
                return;
            }
            _Targets = collection;

            // Gathers the registration part of each target in the same order as the collection, so
            // the child can compare each one against the first.
            var registrationImport = new List<StatePhoneRegistrationModel>();
            foreach (var SPModel in collection)
            {
                registrationImport.Add(SPModel.Registration);
            }
            this.Registration.MergeValues(registrationImport);

            var callImport = new List<StatePhoneCurrentCallModel>();
            foreach (var SPModel in collection)
            {
                callImport.Add(SPModel.CurrentCall);
            }
            this.CurrentCall.MergeValues(callImport);
        }

        public void Remove(StatePhoneModel instance)
        {
            // The child models merge the remaining targets again, or start empty when none
            // remain, so edits there no longer reach the removed terminal.
            _Targets.Remove(instance);
            if (_Targets.Count == 0)
            {
                Registration = new BulkStatePhoneRegistrationModel
                {
                    Terminal = this.Terminal
                };
                CurrentCall = new BulkStatePhoneCurrentCallModel
                {
                    Terminal = this.Terminal
                };
            }
            else
            {
                MergeValues(_Targets);
            }
        }
    }
}
