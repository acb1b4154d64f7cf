/*
 * Edits one set of H.263+ video settings across many per-terminal models at once. Each nullable
 * property holds either a value shared by every tracked target or null when the targets disagree.
 * MergeValues works these values out from the target list. Each setter, when given a value, writes
 * it straight into every target. Import appends models to the tracked list and merges again, while
 * CopyData writes only the non-null values into models passed to it, without touching the tracked
 * list.
 */
using _db_validator_ATTRIBUTE = HeliosLibrary.Models.Validation.Validators;
using _MSE_VALIDATOR_ATTRIBUTE = Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using _HELIOS_ATTRIBUTE = HeliosLibrary.Attributes;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using BridaRex.Notification;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Xml.Serialization;

namespace HeliosLibrary.Models.TerminalSettings
{
    [Notify]
    public class BulkPhoneVideoh263PlusModel : BaseTerminalSettingsModel
    {
        /// <summary>
        /// Null in any of these fields means the value is not common to all targets or has not been
        /// set; the setters store null but write nothing to the targets.
        /// </summary>
        private int? _Framerate;
        private int? _Resolution;
        private int? _Bitrate;
        private int? _PayloadType;

        /// <summary>
        /// IgnoreNulls lets a null value pass, so the inclusive range 0 to 2 is checked only when a
        /// value is set.
        /// </summary>
        [_MSE_VALIDATOR_ATTRIBUTE::IgnoreNulls]
        [_MSE_VALIDATOR_ATTRIBUTE.RangeValidator(0, RangeBoundaryType.Inclusive, 2, RangeBoundaryType.Inclusive)]
        public int? Framerate
        {
            get { return _Framerate; }
            set
            {
                // The backing field is stored first, so the getter shows the new value even when
                // _Targets is empty and nothing is written.
                _Framerate = value;
                if (value.HasValue)
                    foreach (var target in _Targets)
                        target.Framerate = value.Value;
            }
        }
        /// <summary>
        /// Same pattern as Framerate, with the inclusive range 0 to 3.
        /// </summary>
        [_MSE_VALIDATOR_ATTRIBUTE.RangeValidator(0, RangeBoundaryType.Inclusive, 3, RangeBoundaryType.Inclusive)]
        [_MSE_VALIDATOR_ATTRIBUTE::IgnoreNulls]
        public int? Resolution
        {
            get { return _Resolution; }
            set
            {
                _Resolution = value;
                if (value.HasValue)
                    foreach (var target in _Targets)
                        target.Resolution = value.Value;
            }
        }
        [_MSE_VALIDATOR_ATTRIBUTE.RangeValidator(0, RangeBoundaryType.Inclusive, 8, RangeBoundaryType.Inclusive)]
        [_MSE_VALIDATOR_ATTRIBUTE::IgnoreNulls]
        public int? Bitrate
        {
            get { return _Bitrate; }
            set
            {
                _Bitrate = value;
                if (value.HasValue)
                    foreach (var target in _Targets)
                        target.Bitrate = value.Value;
            }
        }
        /// <summary>
        /// The inclusive bounds 96 to 127 go to the project's own validator attribute rather than
        /// the library's RangeValidator.
        /// </summary>
        [_MSE_VALIDATOR_ATTRIBUTE::IgnoreNulls()]
        [_db_validator_ATTRIBUTE._db_validator_PAYLOADTYPE(96, RangeBoundaryType.Inclusive, 127, RangeBoundaryType.Inclusive)]
        public int? PayloadType
        {
            get { return _PayloadType; }
            set
            {
                _PayloadType = value;
                if (value.HasValue)
                    foreach (var target in _Targets)
                        target.PayloadType = value.Value;
            }
        }

        /// <summary>
        /// These are the models the setters write to. MergeValues replaces this field with the list
        /// it is given, so the caller's list and this field become the same object.
        /// </summary>
        private List<PhoneVideoh263PlusModel> _Targets = new List<PhoneVideoh263PlusModel>();
        
        #region Constructor

        public BulkPhoneVideoh263PlusModel()
        {
            
        }
        #endregion

        #region Methods
        
        public void CopyData (IEnumerable<PhoneVideoh263PlusModel> targets)
        {
            foreach (var target in targets)
                CopyData(target);
        }

        /// <summary>
        /// Each null field is skipped, so a target keeps its own value wherever the bulk model has
        /// no common one.
        /// </summary>
        public void CopyData(PhoneVideoh263PlusModel target) {
            if (Framerate != null)
                target.Framerate = Framerate.Value;
            if (Resolution != null)
                target.Resolution = Resolution.Value;
            if (Bitrate != null)
                target.Bitrate = Bitrate.Value;
            if (PayloadType != null)
                target.PayloadType = PayloadType.Value; 
        }

        /// <summary>
        /// Import single value
        /// </summary>
        public void Import(PhoneVideoh263PlusModel import)
        {
            // A one-item list goes through the same append-and-merge path.
            Import(new List<PhoneVideoh263PlusModel>() { import });
        }

        /// <summary>
        /// Import List
        /// </summary>
        public void Import(List<PhoneVideoh263PlusModel> import)
        {
            // A null or empty list returns before merging and leaves the current values as they
            // are.
            if (import == null || import.Count == 0)
                return;
            
            // Add all targets to list
            _Targets.AddRange(import);
            
            // Merge all new data into existing model
            MergeValues(_Targets);
        }

        /// <summary>
        /// Merge model values 
        /// </summary>
        public void MergeValues(List<PhoneVideoh263PlusModel> collection)
        {
            if (collection == null || collection.Count == 0)
                return;

            // When called from Import, this is already the same list, so the assignment changes
            // nothing.
            _Targets = collection;
            
            // Determine if all values are the same!
            
            // FRAME RATE
            int? framerate = new int?(collection[0].Framerate);
            // The loop starts from the first model's value and drops to null at the first model
            // that differs. For example, framerates 1, 1, 2 give null at the third model, while
            // resolutions 2, 2, 2 keep 2.
            for (int i = 1; i < collection.Count; i++)
            {
                if (framerate.Value != collection[i].Framerate)
                {
                    framerate = null;
                    break;
                }
            }
            // Setting the property writes the merged value back into every target, which changes
            // nothing because they already agree; null writes nothing.
            Framerate = framerate;

            // RESOLUTION
            int? resolution = new int?(collection[0].Resolution);
            for (int i = 1; i < collection.Count; i++)
            {
                if (resolution.Value != collection[i].Resolution)
                {
                    resolution = null;
                    break;
                }
            }
            Resolution = resolution;

            // BITRATE
            int? bitrate = new int?(collection[0].Bitrate);
            for (int i = 1; i < collection.Count; i++)
            {
                if (bitrate.Value != collection[i].Bitrate)
                {
                    bitrate = null;
                    break;
                }
            }
            Bitrate = bitrate;

            // PAYLOADTYPE
            int? payloadType = new int?(collection[0].PayloadType);
            for (int i = 1; i < collection.Count; i++)
            {
                if (payloadType.Value != collection[i].PayloadType)
                {
                    payloadType = null;
                    break;
                }
            }
            PayloadType = payloadType;
        }

        /// <summary>
        /// Remove target
        /// </summary>
        public void Remove(PhoneVideoh263PlusModel instance)
        {
            // Only the list shrinks; the merged values stay as they were until MergeValues runs
            // again.
            _Targets.Remove(instance);
        }

        #endregion
    }
}
