/*
 * Presents one editable view over many phone audio settings objects, so that a single edit reaches
 * all of them. Import and MergeValues record the target list and derive the shared values: each
 * scalar becomes the value that every target has in common, or null when they differ, and each of
 * the four codec slots is merged by its own bulk codec model. Each property setter then writes a
 * non-null value straight to every recorded target. CopyData writes the current values to targets
 * passed in explicitly.
 */
using BridaRex.Notification;
using System;
using Attributes = HeliosLibrary.Attributes;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using HeliosLibrary.Attributes;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class BulkPhoneAudioModel : BaseTerminalSettingsModel
    {
        #region Properties

        /// <summary>
        /// These are the targets the setters edit. MergeValues replaces this reference with the
        /// list it is given, so later imports append to that same list object rather than to a
        /// copy.
        /// </summary>
        private List<PhoneAudioModel> _Targets = new List<PhoneAudioModel>(); //hold the targets

        #region Codec0

        [Notify]
        private BulkPhoneAudioCodecModel _Codec0;
        /// <summary>
        /// Assigning a non-null bulk codec at once copies its data into the matching codec of every
        /// recorded target. Assigning null only clears this slot and leaves every target unchanged.
        /// Codec1 to Codec3 follow the same pattern.
        /// </summary>
        public BulkPhoneAudioCodecModel Codec0
        {
            get { return _Codec0; }
            set
            {
                _Codec0 = value;
                if (_Codec0 != null)
                {
                    foreach (var item in _Targets)
                    {
                        Codec0.CopyData(item.Codec0);
                    }
                }
            }
        }

        #endregion

        #region Codec1

        [Notify]
        private BulkPhoneAudioCodecModel _Codec1;
        public BulkPhoneAudioCodecModel Codec1
        {
            get { return _Codec1; }
            set
            {
                _Codec1 = value;
                if (_Codec1 != null)
                {
                    foreach (var item in _Targets)
                    {
                        Codec1.CopyData(item.Codec1);
                    }
                }
            }
        }

        #endregion

        #region Codec2

        [Notify]
        private BulkPhoneAudioCodecModel _Codec2;
        public BulkPhoneAudioCodecModel Codec2
        {
            get { return _Codec2; }
            set
            {
                _Codec2 = value;
                if (_Codec2 != null)
                {
                    foreach (var item in _Targets)
                    {
                        Codec2.CopyData(item.Codec2);
                    }
                }
            }
        }

        #endregion

        #region Codec3

        [Notify]
        private BulkPhoneAudioCodecModel _Codec3;
        public BulkPhoneAudioCodecModel Codec3
        {
            get { return _Codec3; }
            set
            {
                _Codec3 = value;
                if (_Codec3 != null)
                {
                    foreach (var item in _Targets)
                    {
                        Codec3.CopyData(item.Codec3);
                    }
                }
            }
        }

        #endregion


        #region JitterComp
        /// <summary>
        /// Null means the targets do not share one value, for example after merging targets that
        /// hold 2 and 3.
        /// </summary>
        [Notify]
        private int? _JitterComp = null;
        /// <summary>
        /// The declared range is 0 to 4 inclusive, and IgnoreNulls lets the null mixed state
        /// through without a range error.
        /// </summary>
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.IgnoreNulls]
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeValidator(0, Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeBoundaryType.Inclusive, 4,
            Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeBoundaryType.Inclusive)]
        public int? JitterComp
        {
            get { return _JitterComp; }
            set
            {
                _JitterComp = value;
                // Null is never pushed, so while the targets disagree each one keeps its own
                // value.
                if (_JitterComp != null)
                {
                    foreach (var item in _Targets)
                    {
                        item.JitterComp = (int)_JitterComp;
                    }
                }
            }
        }

        #endregion

        #region Dscp

        [Notify]
        private int? _Dscp = null;
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.IgnoreNulls]
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeValidator(0, Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeBoundaryType.Inclusive, 255,
            Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeBoundaryType.Inclusive)]
        public int? Dscp
        {
            get { return _Dscp; }
            set
            {
                _Dscp = value;
                if (_Dscp != null)
                {
                    foreach (var item in _Targets)
                    {
                        item.Dscp = (int)_Dscp;
                    }
                }
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// The codec setters run here while the target list is still empty, so nothing is
        /// propagated yet. Each new codec is given this model's Terminal.
        /// </summary>
        public BulkPhoneAudioModel()
        {
            Codec0 = new BulkPhoneAudioCodecModel { Terminal = Terminal };
            Codec1 = new BulkPhoneAudioCodecModel { Terminal = Terminal };
            Codec2 = new BulkPhoneAudioCodecModel { Terminal = Terminal };
            Codec3 = new BulkPhoneAudioCodecModel { Terminal = Terminal };

            //Set the types for codec0 and codec1
            Codec0.Type = 1;
            // Only Codec0 and Codec1 get Type values here; Codec2 and Codec3 keep their model's
            // defaults.
            Codec1.Type = 2;
        }

        #region Public Methods

        /// <summary>
        /// Applies the current values to each given target in turn. These targets need not be in
        /// the recorded list.
        /// </summary>
        public void CopyData(IEnumerable<PhoneAudioModel> targets)
        {
            foreach (var item in targets)
            {
                CopyData(item);
            }
        }

        /// <summary>
        /// Writes only the non-null settings, so a field left null after a merge keeps each
        /// target's own value. Each codec slot is copied by its bulk codec model whenever that slot
        /// is set.
        /// </summary>
        public void CopyData(PhoneAudioModel target)
        {
            if (Codec0 != null) { Codec0.CopyData(target.Codec0); }
            if (Codec1 != null) { Codec1.CopyData(target.Codec1); }
            if (Codec2 != null) { Codec2.CopyData(target.Codec2); }
            if (Codec3 != null) { Codec3.CopyData(target.Codec3); }

            if (JitterComp != null) { target.JitterComp = (int)JitterComp; }
            if (Dscp != null) { target.Dscp = (int)Dscp; }
        }

        public void Import(PhoneAudioModel import)
        {
            Import(new List<PhoneAudioModel>() { import });
        }

        /// <summary>
        /// Null or empty input returns without changing the targets or the merged values. Otherwise
        /// the new targets are appended and every value is recomputed across the whole combined
        /// list.
        /// </summary>
        public void Import(List<PhoneAudioModel> import)
        {
            if (import == null || import.Count == 0) { return; }
            _Targets.AddRange(import);
            MergeValues(_Targets);
        }

        /// <summary>
        /// For targets whose JitterComp values are 1, 1, 1 the result is 1. For 1, 3, 1 the loop
        /// meets 3 at index 1, sets null and stops. Dscp follows the same rule. Each codec slot is
        /// merged by gathering that slot from every target, in collection order.
        /// </summary>
        public void MergeValues(List<PhoneAudioModel> collection)
        {
            // An empty collection has no first element to compare against, so it is ignored and
            // the previous targets stay in place.
            if (collection == null || collection.Count == 0)
            {
                return;
            }
            // This is stored before the setters below run, so assigning the merged values writes
            // them back to exactly this list.
            _Targets = collection;

            //convert this to a list of codecs
            List<PhoneAudioCodecModel> tempAudio = new List<PhoneAudioCodecModel>();
            foreach (PhoneAudioModel audioModel in collection)
            {
                tempAudio.Add(audioModel.Codec0);
            }
            Codec0.MergeValues(tempAudio);

            tempAudio = new List<PhoneAudioCodecModel>();
            foreach (PhoneAudioModel audioModel in collection)
            {
                tempAudio.Add(audioModel.Codec1);
            }
            Codec1.MergeValues(tempAudio);

            tempAudio = new List<PhoneAudioCodecModel>();
            foreach (PhoneAudioModel audioModel in collection)
            {
                tempAudio.Add(audioModel.Codec2);
            }
            Codec2.MergeValues(tempAudio);

            tempAudio = new List<PhoneAudioCodecModel>();
            foreach (PhoneAudioModel audioModel in collection)
            {
                tempAudio.Add(audioModel.Codec3);
            }
            Codec3.MergeValues(tempAudio);

            //Get the jittercomp
            int? tempJitterComp = collection[0].JitterComp;
            // Nullable comparison treats two nulls as equal, so targets that all hold null also
            // give null.
            for (int i = 1; i < collection.Count; i++)
            {
                if (tempJitterComp != collection[i].JitterComp)
                {
                    tempJitterComp = null;
                    break;
                }
            }

            // Going through the setter writes a shared value back to every target, each of which
            // already holds it. A null result writes nothing.
            JitterComp = tempJitterComp;

            //Get the dscp
            int? tempDscp = collection[0].Dscp;
            for (int i = 1; i < collection.Count; i++)
            {
                if (tempDscp != collection[i].Dscp)
                {
                    tempDscp = null;
                    break;
                }
            }

            Dscp = tempDscp;
        }

        /// <summary>
        /// This only stops future edits from reaching the instance. The merged values are not
        /// recomputed, so they can still reflect the removed target until the next merge.
        /// </summary>
        public void Remove(PhoneAudioModel instance)
        {
            _Targets.Remove(instance);
        }

        #endregion

    }
}
