#region

using System.Collections.Generic;
using System.Linq;

using BridaRex.Notification;
using HeliosLibrary.Models.TerminalSettings;
using HeliosLibrary.Models.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

#endregion

namespace HeliosLibrary.Models.TerminalSettings
{
    /// <summary>
    /// Bulk editor for the KeepAlive setting of many PhoneSipMiscModel instances. Null means the
    /// targets differ and the field shows blank. A non-null value is pushed to every target.
    /// </summary>
    [Notify]
    public class BulkPhoneSipMiscModel : BaseTerminalSettingsModel
    {
        private List<PhoneSipMiscModel> _Targets = new List<PhoneSipMiscModel>();

        private bool? _KeepAlive;

        public bool? KeepAlive
        {
            get { return _KeepAlive; }

            set
            {
                _KeepAlive = value;

                // Null only blanks the bulk field and is never written to the targets.
                if (value != null)
                    {
                    foreach (var target in _Targets)
                        {
                        target.KeepAlive = value.Value;
                        }
                    }
            }
        }

        /// <summary>
        ///     <para>
        ///       Copy a complete instance's data to a group of other instances
        ///     </para>
        /// </summary>
        /// <param name="targets">
        ///     <para>
        ///       Instances where the information should be copied to
        ///     </para>
        /// </param>
        public void CopyData(IEnumerable<PhoneSipMiscModel> targets)
        {
            foreach (var target in targets)
                {
                CopyData(target);
                }
        }

        /// <summary>
        ///     <para>
        ///       Copy a complete instances data to another instance
        ///     </para>
        /// </summary>
        /// <param name="target">
        ///     <para>
        ///       Instance that should receive the data
        ///     </para>
        /// </param>
        public void CopyData(PhoneSipMiscModel target)
        {
            // When KeepAlive is null the target keeps its own value.
            if (KeepAlive != null)
                {
                target.KeepAlive = KeepAlive.Value;
                }
        }

        /// <summary>
        ///     <para>
        ///       Merge multiple values for a specific key together, so they can be applied the same moment
        ///     </para>
        /// </summary>
        /// <param name="import">
        ///     <para>
        ///       Instance from where the values should be imported in
        ///     </para>
        /// </param>
        public void Import(PhoneSipMiscModel import)
        {
            // Wraps the single instance so it takes the same append-and-merge path as a list.
            Import(new List<PhoneSipMiscModel> { import });
        }

        /// <summary>
        ///     <para>
        ///       Merge multiple values for a specific key together, so they can be applied the same moment from
        ///       multiple instances
        ///     </para>
        /// </summary>
        /// <param name="import">
        ///     <para>
        ///        Collection of instances used for merging
        ///     </para>
        /// </param>
        public void Import(List<PhoneSipMiscModel> import)
        {
            // A null or empty list changes nothing.
            if ((import == null) || (import.Count == 0))
                {
                return;
                }

            // Appends, then merges over all targets. Example: true plus false gives null.
            _Targets.AddRange(import);

            MergeValues(_Targets);
        }

        /// <summary>
        ///     <para>
        ///       Merge's the instance's values to apply them at the same time
        ///     </para>
        /// </summary>
        /// <param name="collection">
        ///     <para>
        ///       Instances that should be used for merging
        ///     </para>
        /// </param>
        public void MergeValues(List<PhoneSipMiscModel> collection)
        {
            // A null or empty list keeps the previous targets and value.
            if ((collection == null) || (collection.Count == 0))
                {
                return;
                }

            // Targets are assigned before KeepAlive is set, so the setter writes the merged value
            // to the new list. The list is held by reference, not copied.
            _Targets = collection;

            // Starts from the first instance's value and becomes null at the first difference.
            bool? argKeepAlive = collection[0].KeepAlive;
            for (int i = 1; i < collection.Count; i++)
                {
                if (argKeepAlive.Value != collection[i].KeepAlive)
                    {
                    argKeepAlive = null;
                    break;
                    }
                }
            KeepAlive = argKeepAlive;
        }

        /// <summary>
        ///     <para>
        ///       Remove the instance from the internal list, so it won't receive updates
        ///     </para>
        /// </summary>
        /// <param name="instance">
        ///     <para>
        ///       Instance that should be removed
        ///     </para>
        /// </param>
        public void Remove(PhoneSipMiscModel instance)
        {
            // Stops future pushes to this instance only. KeepAlive is not merged again.
            _Targets.Remove(instance);
        }
    }
}
