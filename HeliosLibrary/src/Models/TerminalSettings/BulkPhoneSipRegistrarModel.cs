#region

using System.Collections.Generic;
using System.Linq;

using BridaRex.Notification;
using HeliosLibrary.Models.TerminalSettings;
using HeliosLibrary.Models.Validation;
using HeliosLibrary.Models.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

#endregion

namespace HeliosLibrary.Models.TerminalSettings
{
    /// <summary>
    /// Bulk editor over many PhoneSipRegistrarModel instances. A null property means the targets
    /// hold differing values and the field shows blank. A non-null value is shared, or was typed
    /// in, and is pushed to every target.
    /// </summary>
    [Notify]
    public class BulkPhoneSipRegistrarModel : BaseTerminalSettingsModel
    {
        /// <summary>
        /// Starts empty. Import appends to this list, MergeValues replaces it with the caller's
        /// list, and every property setter writes through to its members.
        /// </summary>
        private List<PhoneSipRegistrarModel> _Targets = new List<PhoneSipRegistrarModel>();

        private bool? _Enabled;

        public bool? Enabled
        {
            get { return _Enabled; }

            set
            {
                _Enabled = value;

                // A null only blanks the field in the bulk view. It is never written to the
                // targets, so their differing values stay as they are.
                if (value != null)
                    {
                    foreach (var registrarModel in _Targets)
                        {
                        registrarModel.Enabled = value.Value;
                        }
                    }
            }
        }

        private string _Address;
        /// <summary>
        /// True only while Address holds a non-null value. CopyData reads this flag rather than
        /// testing Address directly.
        /// </summary>
        private bool _AddressChanged;

        /// <summary>
        /// IgnoreNulls lets a blank field for differing addresses pass validation. A non-null value
        /// must pass both the length and the domain name validators.
        /// </summary>
        [IgnoreNulls]
        [StringLengthValidator(0, 255)]
        [_db_validator_domain_name_null(Cardinality.AllowNull)]
        public string Address
        {
            get { return _Address; }

            set
            {
                _Address        = value;
                _AddressChanged = (value != null);

                if (value != null)
                    {
                    foreach (var registrarModel in _Targets)
                        {
                        registrarModel.Address = value;
                        }
                    }
            }
        }

        private int? _Port;

        /// <summary>
        /// Null (ports differ) skips validation. Otherwise the port must be 1 to 65535, the same
        /// range as on the single model.
        /// </summary>
        [IgnoreNulls]
        [RangeValidator(1,
                        RangeBoundaryType.Inclusive,
                        65535,
                        RangeBoundaryType.Inclusive)]
        public int? Port
        {
            get { return _Port; }

            set
            {
                _Port = value;

                if (value != null)
                    {
                    foreach (var registrarModel in _Targets)
                        {
                        registrarModel.Port = value.Value;
                        }
                    }
            }
        }

        private int? _ExpireTime;

        /// <summary>
        /// Null (intervals differ) skips validation. Otherwise the value must be 60 to 7200, the
        /// same range as on the single model.
        /// </summary>
        [IgnoreNulls]
        [RangeValidator(60,
                        RangeBoundaryType.Inclusive,
                        7200,
                        RangeBoundaryType.Inclusive)]
        public int? ExpireTime
        {
            get { return _ExpireTime; }

            set
            {
                _ExpireTime = value;

                if (value != null)
                    {
                    foreach (var registrarModel in _Targets)
                        {
                        registrarModel.ExpireTime = value.Value;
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
        public void CopyData(IEnumerable<PhoneSipRegistrarModel> targets)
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
        public void CopyData(PhoneSipRegistrarModel target)
        {
            // Only fields that hold a shared or edited value are copied. A null field leaves the
            // target's own value untouched.
            if (Enabled != null)
                {
                target.Enabled = Enabled.Value;
                }

            if (_AddressChanged)
                {
                target.Address = Address;
                }

            if (Port != null)
                {
                target.Port = Port.Value;
                }

            if (ExpireTime != null)
                {
                target.ExpireTime = ExpireTime.Value;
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
        public void Import(PhoneSipRegistrarModel import)
        {
            // Wraps the single instance so it takes the same append-and-merge path as a list.
            Import(new List<PhoneSipRegistrarModel> { import });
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
        public void Import(List<PhoneSipRegistrarModel> import)
        {
            // A null or empty list changes nothing: the existing targets and displayed values
            // stay.
            if ((import == null) || (import.Count == 0))
                {
                return;
                }

            // New instances are appended to the current targets. The merge then runs over old and
            // new together, so a field that used to be shared can turn blank.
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
        public void MergeValues(List<PhoneSipRegistrarModel> collection)
        {
            // A null or empty list is ignored, so the previous targets and values are kept.
            if ((collection == null) || (collection.Count == 0))
                {
                return;
                }

            // Targets must be assigned before the properties below are set. Each setter writes its
            // merged value to _Targets, and because the values are shared this changes nothing in
            // them. The list is kept by reference, so a later Remove also removes the item from
            // the caller's list.
            _Targets = collection;

            // The first instance's value is the candidate. The first mismatch turns it into null
            // and ends the scan. Example: ports 5060, 5060 give 5060; 5060, 5070 give null, a
            // blank field.
            bool? argEnabled = collection[0].Enabled;
            for (int i = 1; i < collection.Count; i++)
                {
                if (argEnabled.Value != collection[i].Enabled)
                    {
                    argEnabled = null;
                    break;
                    }
                }
            Enabled = argEnabled;

            string argAddress = collection[0].Address;
            for (int i = 1; i < collection.Count; i++)
                {
                if (argAddress != collection[i].Address)
                    {
                    argAddress = null;
                    break;
                    }
                }
            // A null address leaves _AddressChanged false, so CopyData will not overwrite target
            // addresses.
            Address = argAddress;

            int? argPort = collection[0].Port;
            for (int i = 1; i < collection.Count; i++)
                {
                if (argPort.Value != collection[i].Port)
                    {
                    argPort = null;
                    break;
                    }
                }
            Port = argPort;

            int? argExpireTime = collection[0].ExpireTime;
            for (int i = 1; i < collection.Count; i++)
                {
                if (argExpireTime.Value != collection[i].ExpireTime)
                    {
                    argExpireTime = null;
                    break;
                    }
                }
            ExpireTime = argExpireTime;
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
        public void Remove(PhoneSipRegistrarModel instance)
        {
            // Only stops future setter pushes to this instance. The displayed values are not
            // merged again, so they can still reflect the removed instance.
            _Targets.Remove(instance);
        }
    }
}
