/*
 * Provides per-phone audio codec and DTMF settings, plus bulk editors that show one value for many
 * phones at once. Each bulk class keeps a list of target models. Import or MergeValues fills that
 * list and reduces each setting to one nullable value, which stays null when the targets disagree.
 * Setting a bulk property to a non-null value writes it straight into every current target, while
 * null leaves the targets untouched. CopyData does the same one-way push on demand and also skips
 * null fields, so only settings with a shared or chosen value are written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using BridaRex.Notification;
using HeliosLibrary.Attributes;

namespace HeliosLibrary.Models.TerminalSettings
{
    /// <summary>
    /// Edits the codec Type of many PhoneAudioCodecModel instances through one nullable property,
    /// where null stands for differing or unchosen values.
    /// </summary>
    public class BulkPhoneAudioCodecModel : BaseTerminalSettingsModel
    {
        /// <summary>
        /// These are the models the bulk editor writes into. MergeValues replaces this list by
        /// reference, so later edits reach the list the caller passed and not a copy of it.
        /// </summary>
        private List<PhoneAudioCodecModel> _Targets = new List<PhoneAudioCodecModel>();

        private int? _Type;

        /// <summary>
        /// The 0 to 4 range matches the single model's range. IgnoreNulls keeps a null, mixed state
        /// from failing validation.
        /// </summary>
        [Notify]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 4, RangeBoundaryType.Inclusive)]
        [IgnoreNulls]
        public int? Type
        {
            get { return _Type; }
            set
            {
                _Type = value;
                // A null value is stored but not pushed, because the cast to int would throw on
                // null and the targets have no shared value to receive.
                if (value != null)
                {
                    foreach (PhoneAudioCodecModel target in _Targets)
                        target.Type = (int)value;
                }
            }
        }

        /// <summary>
        /// Applies the current bulk value to each given model, whether or not that model is in
        /// _Targets.
        /// </summary>
        public void CopyData(IEnumerable<PhoneAudioCodecModel> targets)
        {
            foreach (PhoneAudioCodecModel target in targets)
            {
                CopyData(target);
            }
        }

        public void CopyData(PhoneAudioCodecModel target)
        {
            // Only a settled value is copied. A null Type leaves the target unchanged.
            if (Type != null)
                target.Type = (int)Type;
        }

        /// <summary>
        /// Wraps the single model in a one-element list so both overloads share the same merge
        /// logic.
        /// </summary>
        public void Import(PhoneAudioCodecModel import)
        {
            Import(new List<PhoneAudioCodecModel> { import });
        }

        public void Import(List<PhoneAudioCodecModel> import)
        {
            // Null or empty input returns early and keeps both the target list and the current
            // merged value.
            if (import == null || import.Count == 0) return;
            // Appending before merging makes the merged value cover old and new targets together.
            // For example, an existing Type 1 plus an imported Type 1 stays 1, but adding an
            // imported Type 3 turns it to null.
            _Targets.AddRange(import);
            MergeValues(_Targets);
        }


        /// <summary>
        /// Reduces the collection to one shared value: the first element's Type if every element
        /// matches it, otherwise null.
        /// </summary>
        public void MergeValues(List<PhoneAudioCodecModel> collection)
        {
            if (collection == null || collection.Count == 0) return;
            // The passed list becomes the target list itself, so Remove and later setters act on
            // the caller's list.
            _Targets = collection;

            {
                int? temp = collection[0].Type;
                // Example: for Types 2, 2, 3, temp stays 2 at index 1, then differs at index 2, so
                // it becomes null and the loop stops. A one-element collection skips the loop and
                // yields that element's value.
                for (int i = 1; i < collection.Count; i++)
                {
                    if (temp != collection[i].Type)
                    {
                        temp = null; break;
                    }
                }
                // This assignment goes through the setter, so a common value is written back to
                // every target, which already holds it. A null result writes nothing.
                Type = temp;
            }
        }

        /// <summary>
        /// Only detaches the model from future pushes. The merged Type is not recomputed, so it can
        /// still reflect the removed model.
        /// </summary>
        public void Remove(PhoneAudioCodecModel instance)
        {
            _Targets.Remove(instance);
        }
    }

    /// <summary>
    /// Holds one phone's codec choice as a plain int from 0 to 4.
    /// </summary>
    public class PhoneAudioCodecModel : BaseTerminalSettingsModel
    {
        [Notify]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 4, RangeBoundaryType.Inclusive)]
        [INIDescriptor("audio", "codec_choice_%", 0)]
        [Default(0)]
        public int Type { get; set; }

        /// <summary>
        /// Copies this model's Type into each listed model, always overwriting it, unlike the bulk
        /// version.
        /// </summary>
        public void CopyData(List<PhoneAudioCodecModel> targets)
        {
            foreach (PhoneAudioCodecModel target in targets)
            {
                CopyData(target);
            }
        }

        public void CopyData(PhoneAudioCodecModel target)
        {
            target.Type = Type;
        }

        /// <summary>
        /// Sets 0 explicitly, which is both the int default and the value the Default attribute
        /// declares.
        /// </summary>
        public PhoneAudioCodecModel()
        {
            Type = 0;
        }
    }

    /// <summary>
    /// Bulk editor for the DTMF settings of many PhoneDtmfModel instances: one send mode and six
    /// send/receive flags. Each is nullable, with null meaning the targets disagree.
    /// </summary>
    public class BulkPhoneDtmfModel : BaseTerminalSettingsModel
    {
        /// <summary>
        /// Plays the same target-list role as in the codec bulk model, including replacement by
        /// reference in MergeValues.
        /// </summary>
        private List<PhoneDtmfModel> _Targets = new List<PhoneDtmfModel>();

        private int? _SendMode;
        private bool? _SendInAudio;
        private bool? _SendInRtp;
        private bool? _SendInSip;
        private bool? _ReceiveFromAudio;
        private bool? _ReceiveFromRtp;
        private bool? _ReceiveFromSip;

        /// <summary>
        /// The send mode is range-checked from 0 to 3. IgnoreNulls keeps a mixed null from failing
        /// validation.
        /// </summary>
        [Notify]
        [IgnoreNulls]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 3, RangeBoundaryType.Inclusive)]
        public int? SendMode
        {
            get { return _SendMode; }
            set
            {
                _SendMode = value;
                if (value != null)
                {
                    foreach (PhoneDtmfModel target in _Targets)
                        target.SendMode = (int)value;
                }
            }
        }

        /// <summary>
        /// The boolean flags have no validator. As with SendMode, a non-null assignment is pushed
        /// to each target at once, and null is kept only here.
        /// </summary>
        [Notify]
        public bool? SendInAudio
        {
            get { return _SendInAudio; }
            set
            {
                _SendInAudio = value;
                if (value != null)
                {
                    foreach (PhoneDtmfModel target in _Targets)
                        target.SendInAudio = (bool)value;
                }
            }
        }
        [Notify]
        public bool? SendInRtp
        {
            get { return _SendInRtp; }
            set
            {
                _SendInRtp = value;
                if (value != null)
                {
                    foreach (PhoneDtmfModel target in _Targets)
                        target.SendInRtp = (bool)value;
                }
            }
        }
        [Notify]
        public bool? SendInSip
        {
            get { return _SendInSip; }
            set
            {
                _SendInSip = value;
                if (value != null)
                {
                    foreach (PhoneDtmfModel target in _Targets)
                        target.SendInSip = (bool)value;
                }
            }
        }

        [Notify]
        public bool? ReceiveFromAudio
        {
            get { return _ReceiveFromAudio; }
            set
            {
                _ReceiveFromAudio = value;
                if (value != null)
                {
                    foreach (PhoneDtmfModel target in _Targets)
                        target.ReceiveFromAudio = (bool)value;
                }
            }
        }
        [Notify]
        public bool? ReceiveFromRtp
        {
            get { return _ReceiveFromRtp; }
            set
            {
                _ReceiveFromRtp = value;
                if (value != null)
                {
                    foreach (PhoneDtmfModel target in _Targets)
                        target.ReceiveFromRtp = (bool)value;
                }
            }
        }
        [Notify]
        public bool? ReceiveFromSip
        {
            get { return _ReceiveFromSip; }
            set
            {
                _ReceiveFromSip = value;
                if (value != null)
                {
                    foreach (PhoneDtmfModel target in _Targets)
                        target.ReceiveFromSip = (bool)value;
                }
            }
        }

        public void CopyData(IEnumerable<PhoneDtmfModel> targets)
        {
            foreach (PhoneDtmfModel target in targets)
            {
                CopyData(target);
            }
        }

        /// <summary>
        /// Each of the seven settings is copied on its own. For example, SendInRtp true and
        /// SendInSip null changes only the target's SendInRtp.
        /// </summary>
        public void CopyData(PhoneDtmfModel target)
        {
            if (SendMode != null)
                target.SendMode = (int)SendMode;

            if (SendInAudio != null)
                target.SendInAudio = (bool)SendInAudio;
            if (SendInRtp != null)
                target.SendInRtp = (bool)SendInRtp;
            if (SendInSip != null)
                target.SendInSip = (bool)SendInSip;

            if (ReceiveFromAudio != null)
                target.ReceiveFromAudio = (bool)ReceiveFromAudio;
            if (ReceiveFromRtp != null)
                target.ReceiveFromRtp = (bool)ReceiveFromRtp;
            if (ReceiveFromSip != null)
                target.ReceiveFromSip = (bool)ReceiveFromSip;
        }

        public void Import(PhoneDtmfModel import)
        {
            Import(new List<PhoneDtmfModel> { import });
        }

        public void Import(List<PhoneDtmfModel> import)
        {
            if (import == null || import.Count == 0) return;
            // The merged values are recomputed over the combined list after appending.
            _Targets.AddRange(import);
            MergeValues(_Targets);
        }


        /// <summary>
        /// Runs the same first-value-or-null reduction once per setting. Each runs in its own block
        /// so that each temp has its own scope.
        /// </summary>
        public void MergeValues(List<PhoneDtmfModel> collection)
        {
            if (collection == null || collection.Count == 0) return;
            _Targets = collection;

            {
                int? temp = collection[0].SendMode;
                for (int i = 1; i < collection.Count; i++) {
                    if (temp != collection[i].SendMode) {
                        temp = null; break;
                    }
                }
                // Each assignment uses the property setter, so an agreed value reaches all targets
                // before the next setting is merged.
                SendMode = temp;
            }

            {
                bool? temp = collection[0].SendInAudio;
                for (int i = 1; i < collection.Count; i++) {
                    if (temp != collection[i].SendInAudio) {
                        temp = null; break;
                    }
                }
                SendInAudio = temp;
            }

            {
                bool? temp = collection[0].SendInRtp;
                for (int i = 1; i < collection.Count; i++) {
                    if (temp != collection[i].SendInRtp) {
                        temp = null; break;
                    }
                }
                SendInRtp = temp;
            }

            {
                bool? temp = collection[0].SendInSip;
                for (int i = 1; i < collection.Count; i++) {
                    if (temp != collection[i].SendInSip) {
                        temp = null; break;
                    }
                }
                SendInSip = temp;
            }

            {
                bool? temp = collection[0].ReceiveFromAudio;
                for (int i = 1; i < collection.Count; i++) {
                    if (temp != collection[i].ReceiveFromAudio) {
                        temp = null; break;
                    }
                }
                ReceiveFromAudio = temp;
            }

            {
                bool? temp = collection[0].ReceiveFromRtp;
                for (int i = 1; i < collection.Count; i++) {
                    if (temp != collection[i].ReceiveFromRtp) {
                        temp = null; break;
                    }
                }
                ReceiveFromRtp = temp;
            }

            {
                bool? temp = collection[0].ReceiveFromSip;
                for (int i = 1; i < collection.Count; i++) {
                    if (temp != collection[i].ReceiveFromSip) {
                        temp = null; break;
                    }
                }
                ReceiveFromSip = temp;
            }
        }

        /// <summary>
        /// As in the codec bulk model, removal leaves every merged value as it was.
        /// </summary>
        public void Remove(PhoneDtmfModel instance)
        {
            _Targets.Remove(instance);
        }
    }
}
