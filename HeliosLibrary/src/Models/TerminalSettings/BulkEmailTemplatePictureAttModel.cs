/*
 * Lets one editor change a group of EmailTemplatePictureAttModel instances at once. MergeValues
 * reduces the group to one nullable value per setting: the shared value when every target agrees,
 * or null when they differ. Assigning a non-null value to a property pushes it into every target
 * in _Targets, while null leaves the targets alone. Import appends instances and re-merges over
 * the whole list. CopyData writes only the non-null settings into whatever targets it is given,
 * which need not be in _Targets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.ComponentModel.DataAnnotations;
using LicenseClientLibrary;
using BridaRex.Notification;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class BulkEmailTemplatePictureAttModel : BaseTerminalSettingsModel
    {
        /// <summary>
        /// A null in these fields means the targets hold differing values, or that no value has
        /// been merged yet.
        /// </summary>
        private bool? _Enabled;
        private int? _Resolution;
        private int? _Count;

        [Notify]
        public bool? Enabled
        {
            get { return _Enabled; }
            set
            {
                _Enabled = value;

                // Null is the "mixed" state, so it is stored without overwriting the targets' own
                // values.
                if (value.HasValue)
                {
                    foreach (var o in _Targets)
                    {
                        o.Enabled = value.Value;
                    }
                }
            }
        }

        /// <summary>
        /// IgnoreNulls lets the mixed state pass validation; a non-null value must lie in 0 to 3,
        /// the same range as on the single model.
        /// </summary>
        [IgnoreNulls]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 3, RangeBoundaryType.Inclusive)]
        [Notify]
        public int? Resolution
        {
            get { return _Resolution; }
            set
            {
                _Resolution = value;

                if (value.HasValue)
                {
                    foreach (var o in _Targets)
                    {
                        o.Resolution = value.Value;
                    }
                }
            }
        }

        [IgnoreNulls]
        [RangeValidator(1, RangeBoundaryType.Inclusive, 5, RangeBoundaryType.Inclusive)]
        [Notify]
        public int? Count
        {
            get { return _Count; }
            set
            {
                _Count = value;

                if (value.HasValue)
                {
                    foreach (var o in _Targets)
                    {
                        o.Count = value.Value;
                    }
                }
            }
        }

        private List<EmailTemplatePictureAttModel> _Targets = new List<EmailTemplatePictureAttModel>();

        public void CopyData(IEnumerable<EmailTemplatePictureAttModel> targets)
        {
            foreach (var o in targets)
            {
                CopyData(o);
            }
        }

        public void CopyData(EmailTemplatePictureAttModel target)
        {
            if (Enabled.HasValue)
                target.Enabled = (bool)Enabled;

            if (Resolution.HasValue)
                target.Resolution = (int)Resolution;

            if (Count.HasValue)
                target.Count = (int)Count;
        }

        public void Import(EmailTemplatePictureAttModel import)
        {
            Import(new List<EmailTemplatePictureAttModel>() { import });
        }

        public void Import(List<EmailTemplatePictureAttModel> import)
        {
            if (import == null || import.Count == 0)
            {
                return;
            }

            // Instances are not checked for duplicates, so importing the same one twice lists it
            // twice.
            _Targets.AddRange(import);
            MergeValues(_Targets);
        }

        public void MergeValues(List<EmailTemplatePictureAttModel> collection)
        {
            if (collection == null || collection.Count == 0)
            {
                return;
            }

            // The passed list becomes _Targets by reference, so later edits to the caller's list
            // change which targets receive values.
            _Targets = collection;

            {
                // Example: Enabled values true, true, false give value true until i = 2, where it
                // differs, so value becomes null and the loop stops.
                bool? value = collection[0].Enabled;
                for (int i = 1; i < collection.Count; i++)
                {
                    if (value != collection[i].Enabled)
                    {
                        value = null;
                        break;
                    }
                }

                // A non-null merged value goes back through the setter and is written to every
                // target again; the targets already hold that value, so none of them changes.
                Enabled = value;
            }
            {
                int? value = collection[0].Resolution;
                for (int i = 1; i < collection.Count; i++)
                {
                    if (value != collection[i].Resolution)
                    {
                        value = null;
                        break;
                    }
                }

                Resolution = value;
            }
            {
                int? value = collection[0].Count;
                for (int i = 1; i < collection.Count; i++)
                {
                    if (value != collection[i].Count)
                    {
                        value = null;
                        break;
                    }
                }

                Count = value;
            }
        }

        /// <summary>
        /// Removing a target does not re-merge, so the properties keep values computed with the
        /// removed instance included.
        /// </summary>
        public void Remove(EmailTemplatePictureAttModel instance)
        {
            _Targets.Remove(instance);
        }
    }
}
