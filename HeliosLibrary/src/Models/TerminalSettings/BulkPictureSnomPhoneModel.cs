/*
 * Lets one editor hold a single value per setting for a whole group of PictureSnomPhoneModel
 * instances. Import adds instances to the group, and MergeValues then works out one shared value
 * per setting: the value when all targets agree, otherwise null. Setting a property to a non-null
 * value writes it straight into every target. A null value means the targets differ and leaves
 * them unchanged. CopyData pushes the non-null settings onto instances supplied by the caller.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System;
using System.Collections.Generic;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class BulkPictureSnomPhoneModel : BaseTerminalSettingsModel
    {
        /// <summary>
        /// The group being edited. MergeValues may replace it with the caller's list, so the two
        /// are then the same object.
        /// </summary>
        private List<PictureSnomPhoneModel> _Targets = new List<PictureSnomPhoneModel>();

        private Nullable<Boolean> _ActivatedByCall;
        [BridaRex.Notification.Notify]
        public Nullable<Boolean> ActivatedByCall
        {
            get
            {
                return _ActivatedByCall;
            }
            set
            {
                _ActivatedByCall = value;
                // Null stands for mixed values, so only a concrete value is written to each
                // target.
                if (value != null)
                {
                    foreach (var target in _Targets)
                    {
                        target.ActivatedByCall = (Boolean)value;
                    }
                }
            }
        }

        private Nullable<int> _Framerate;
        [BridaRex.Notification.Notify]
        [IgnoreNulls]
        [RangeValidator(1, RangeBoundaryType.Inclusive, 15, RangeBoundaryType.Inclusive)]
        public Nullable<int> Framerate
        {
            get
            {
                return _Framerate;
            }
            set
            {
                _Framerate = value;
                if (value != null)
                {
                    foreach (var target in _Targets)
                    {
                        target.Framerate = (int)value;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same rule as the single-target overload to each item. The items do not need
        /// to belong to the group.
        /// </summary>
        public void CopyData(IEnumerable<PictureSnomPhoneModel> targets)
        {
            foreach (PictureSnomPhoneModel i in targets)
            {
                CopyData(i);
            }
        }

        public void CopyData(PictureSnomPhoneModel target)
        {
            // Settings that are null leave the target as it is.
            if (ActivatedByCall != null)
            {
                target.ActivatedByCall = (Boolean)this.ActivatedByCall;
            }

            if (Framerate != null)
            {
                target.Framerate = (int)this.Framerate;
            }
        }

        public void Import(PictureSnomPhoneModel import)
        {
            Import(new List<PictureSnomPhoneModel>() { import });
        }

        public void Import(List<PictureSnomPhoneModel> import)
        {
            // A null or empty list is ignored, and the current targets and merged values stay as
            // they are.
            if (import == null || import.Count == 0)
            {
                return;
            }

            // AddRange does not check for duplicates, so the same instance can appear twice.
            _Targets.AddRange(import);

            MergeValues(_Targets);
        }

        public void MergeValues(List<PictureSnomPhoneModel> collection)
        {
            if (collection == null || collection.Count == 0)
            {
                return;
            }

            _Targets = collection;

            // Compares each target with the first. For framerates 5, 5, 10, the third differs, so
            // the result is null. For 5, 5 the result is 5. If every target holds null, the result
            // stays null.
            Nullable<Boolean> ActivatedByCall = collection[0].ActivatedByCall;

            for (int i = 1; i < collection.Count; i++)
            {
                if (ActivatedByCall != collection[i].ActivatedByCall)
                {
                    ActivatedByCall = null;
                    break;
                }
            }

            // Goes through the setter, so a non-null agreed value is also written back into every
            // target.
            this.ActivatedByCall = ActivatedByCall;

            Nullable<Int32> Framerate = collection[0].Framerate;

            for (Int32 i = 1; i < collection.Count; i++)
            {
                if (Framerate != collection[i].Framerate)
                {
                    Framerate = null;
                    break;
                }
            }

            this.Framerate = Framerate;
        }

        public void Remove(PictureSnomPhoneModel instance)
        {
            // List.Remove drops only the first occurrence. The merged values are not recalculated
            // here.
            _Targets.Remove(instance);
        }
    }
}
