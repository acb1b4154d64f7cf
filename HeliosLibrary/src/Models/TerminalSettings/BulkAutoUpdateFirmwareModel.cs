/*
 * Edits the auto-update firmware settings of many terminals at once through one model. Import adds
 * target models, and MergeValues fills each bulk property with the value all targets share, or
 * null when they differ. Setting a property to a non-null value writes it straight to every
 * current target. CopyData later writes only the set values onto the given models, so a field left
 * null keeps each target's own value.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Windows;
using BridaRex;
using BridaRex.Notification;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using HeliosLibrary.Models.Validation;
using HeliosLibrary.Models.Validation.Validators;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class BulkAutoUpdateFirmwareModel : BaseTerminalSettingsModel
    {
        /// <summary>
        /// Models edited together; MergeValues replaces this list with the one it is given, and
        /// each property setter writes through to it.
        /// </summary>
        List<AutoUpdateFirmwareModel> _Targets = new List<AutoUpdateFirmwareModel>();

        /// <summary>
        /// Null means the targets disagree or nothing was chosen; there is no changed flag here, so
        /// CopyData treats any non-null value as set.
        /// </summary>
        bool? _Enabled;
        [Notify()]
        public bool? Enabled
        {
            get { return _Enabled; }
            set
            {
                _Enabled = value;

                if (value.HasValue == true)
                {
                    _Targets.ForEach((t) => t.Enabled = value.Value);
                }
            }
        }

        string _FilenamePrefix;
        bool _FilenamePrefixChanged;
        [_db_validator_filename(Cardinality.AllowNull)]
        [StringLengthValidator(0, 128)]
        [IgnoreNulls()]
        [Notify()]
        public string FilenamePrefix
        {
            get { return _FilenamePrefix; }
            set
            {
                _FilenamePrefix = value;
                // MergeValues assigns null when targets differ, which clears this flag so CopyData
                // leaves FilenamePrefix untouched.
                _FilenamePrefixChanged = (value != null);
                if (value != null)
                {
                    _Targets.ForEach((t) => t.FilenamePrefix = value);
                }
            }
        }

        string _Time;
        bool _TimeChanged;
        [_db_validator_daytime(Cardinality.AllowNull)]
        [StringLengthValidator(0, 5)]
        [IgnoreNulls()]
        [Notify()]
        public string Time
        {
            get { return _Time; }
            set
            {
                _Time = value;
                _TimeChanged = (value != null);
                if (value != null)
                {
                    _Targets.ForEach((t) => t.Time = value);
                }
            }
        }

        public void CopyData(IEnumerable<AutoUpdateFirmwareModel> targets)
        {
            foreach (var item in targets)
            {
                CopyData(item);
            }
        }

        /// <summary>
        /// Example: targets with Time "08:00" and "09:00" merge to Time null, so _TimeChanged is
        /// false and each target keeps its time, while a Time of "10:30" set afterwards is copied
        /// to every target.
        /// </summary>
        public void CopyData(AutoUpdateFirmwareModel target)
        {
            if (Enabled != null)
            {
                target.Enabled = Enabled.Value;
            }
            if (_FilenamePrefixChanged == true)
            {
                target.FilenamePrefix = FilenamePrefix;
            }
            if (_TimeChanged == true)
            {
                target.Time = Time;
            }
        }

        public void Import(AutoUpdateFirmwareModel import)
        {
            Import(new List<AutoUpdateFirmwareModel>() { import });
        }

        /// <summary>
        /// Import a list of models to target models
        /// </summary>
        /// <param name="import"></param>
        public void Import(List<AutoUpdateFirmwareModel> import)
        {
            if (import == null || import.Count == 0)
            {
                return;
            }

            // MergeValues receives this same list, so its assignment to _Targets keeps every model
            // imported so far, not only the new ones.
            _Targets.AddRange(import);

            MergeValues(_Targets);
        }

        /// <summary>
        /// Set values that are the same in all Targets
        /// </summary>
        /// <param name="collection"></param>
        public void MergeValues(List<AutoUpdateFirmwareModel> collection)
        {
            if (collection == null || collection.Count == 0)
            {
                return;
            }

            // The caller's list is held by reference, so later setter calls change those same
            // models.
            _Targets = collection;

            // Enabled
            {
                // Each block starts from the first model's value and turns null at the first
                // mismatch, so the result is non-null only when every model agrees; assigning it
                // through the property writes that value back to all targets.
                bool? enabled = collection[0].Enabled;
                for (int i = 1; i < collection.Count; i++)
                {
                    if (enabled.Value != collection[i].Enabled)
                    {
                        enabled = null;
                        break;
                    }
                }

                Enabled = enabled;
            }

            // FilenamePrefix
            {
                string filenamePrefix = collection[0].FilenamePrefix;
                for (int i = 1; i < collection.Count; i++)
                {
                    if (filenamePrefix != collection[i].FilenamePrefix)
                    {
                        filenamePrefix = null;
                        break;
                    }
                }

                FilenamePrefix = filenamePrefix;
            }

            // Time
            {
                string time = collection[0].Time;
                for (int i = 1; i < collection.Count; i++)
                {
                    if (time != collection[i].Time)
                    {
                        time = null;
                        break;
                    }
                }

                Time = time;
            }
        }

        /// <summary>
        /// Stops later write-through to this model without merging again, so the bulk values still
        /// reflect the earlier set.
        /// </summary>
        public void Remove(AutoUpdateFirmwareModel instance)
        {
            _Targets.Remove(instance);
        }
    }
}
