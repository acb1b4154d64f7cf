using System.Collections.Generic;
using BridaRex.Notification;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using HeliosLibrary.Models.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace HeliosLibrary.Models.TerminalSettings
{
    /// <summary>
    /// Class to model the Terminal Settings Phone Video H.264 settings for several configs at once
    /// </summary>
    public class BulkPhoneVideoh264Model : BaseTerminalSettingsModel
    {
        /// <summary>
        /// The list of targets this bulk config is editing
        /// </summary>
        private List<PhoneVideoh264Model> _Targets = new List<PhoneVideoh264Model>();

        /// <summary>
        /// The value of the H.264 frame rate
        /// </summary>
        private int? _Framerate;

        /// <summary>
        /// The value of the H.264 resolution
        /// </summary>
        private int? _Resolution;

        /// <summary>
        /// The value of the H.264 bitrate
        /// </summary>
        private int? _Bitrate;

        /// <summary>
        /// The value of the first H.264 payload type
        /// </summary>
        private int? _PayloadType1;

        /// <summary>
        /// The value of the second H.264 payload type
        /// </summary>
        private int? _PayloadType2;

        /// <summary>
        ///  The value of PolycomSdp of the H.264 settings
        /// </summary>
        private bool? _PolycomSdp;

        /// <summary>
        /// The frame rate that should be used for H.264
        /// </summary>
        [Notify]
        [IgnoreNulls, RangeValidator(0, RangeBoundaryType.Inclusive, 2, RangeBoundaryType.Inclusive)]
        public int? Framerate {
            get { return _Framerate; }
            set
            {
                // The backing field is set before the loop so that the getter already returns the
                // new value while targets are being updated.
                _Framerate = value;
                // Null means the targets disagree, or that nothing is known yet, so it is never
                // pushed down and every target keeps its own frame rate.
                if (value != null)
                {
                    foreach (PhoneVideoh264Model instance in _Targets)
                    {
                        // Every current target gets the value, including ones added by earlier
                        // imports.
                        instance.Framerate = (int)value;
                    }
                }
            }
        }

        /// <summary>
        /// The resolution that should be used for H.264
        /// </summary>
        [Notify]
        [IgnoreNulls, RangeValidator(0, RangeBoundaryType.Inclusive, 3, RangeBoundaryType.Inclusive)]
        public int? Resolution {
            get { return _Resolution; }
            set
            {
                _Resolution = value;
                // Same rule as Framerate: a null resolution leaves each target unchanged.
                if (value != null)
                {
                    foreach (PhoneVideoh264Model instance in _Targets)
                    {
                        instance.Resolution = (int)value;
                    }
                }
            }
        }

        /// <summary>
        /// The bit rate that should be used for H.264
        /// </summary>
        [Notify]
        [IgnoreNulls, RangeValidator(0, RangeBoundaryType.Inclusive, 8, RangeBoundaryType.Inclusive)]
        public int? Bitrate
        {
            get { return _Bitrate; }
            set 
            {
                _Bitrate = value;
                // Null means mixed values, and the targets' bitrates are left as they are.
                if (value != null)
                {
                    foreach (PhoneVideoh264Model instance in _Targets)
                    {
                        instance.Bitrate = (int)value;
                    }
                }
            }
        }

        /// <summary>
        /// The value of the first H.264 payload type
        /// </summary>
        [Notify]
        [_db_validator_PAYLOADTYPE(96, RangeBoundaryType.Inclusive, 127, RangeBoundaryType.Inclusive), IgnoreNulls]
        public int? PayloadType1 {
            get { return _PayloadType1; }
            set
            {
                _PayloadType1 = value;
                // Range 96 to 127 is checked by the validator attribute, not here; an unchecked
                // value is still pushed to all targets.
                if (value != null)
                {
                    foreach (PhoneVideoh264Model instance in _Targets)
                    {
                        instance.PayloadType1 = (int)value;
                    }
                }
            }
        }

        /// <summary>
        /// The value of the second H.264 payload type
        /// </summary>
        [Notify]
        [IgnoreNulls, _db_validator_PAYLOADTYPE(96, RangeBoundaryType.Inclusive, 127, RangeBoundaryType.Inclusive)]
        public int? PayloadType2 {
            get { return _PayloadType2; }
            set
            {
                _PayloadType2 = value;
                // A null payload type is shown as blank and is never written to targets.
                if (value != null)
                {
                    foreach (PhoneVideoh264Model instance in _Targets)
                    {
                        instance.PayloadType2 = (int)value;
                    }
                }
            }
        }

        /// <summary>
        ///  The value of PolycomSdp of the H.264 settings
        /// </summary>
        [Notify]
        public bool? PolycomSdp {
            get { return _PolycomSdp; }
            set
            {
                _PolycomSdp = value;
                // A null PolycomSdp keeps each target's own flag; only true or false is pushed.
                if (value != null)
                {
                    foreach (PhoneVideoh264Model instance in _Targets)
                    {
                        instance.PolycomSdp = (bool)value;
                    }
                }
            }
        }
        /// <summary>
        /// Copy the loaded properties of this bulk H.264 Model to the target configs.
        /// </summary>
        /// <param name="targets">The Phone Video H.264 Models of the target configs</param>
        public void CopyData(IEnumerable<PhoneVideoh264Model> targets)
        {
            foreach (PhoneVideoh264Model target in targets)
            {
                this.CopyData(target);
            }
        }

        /// <summary>
        /// Copy the loaded properties of this bulk H.264 Model to the target config.
        /// Only properties that have a value are copied.
        /// </summary>
        /// <param name="target">The Phone Video H.264 Model of the target config</param>
        public void CopyData(PhoneVideoh264Model target)
        {
            // Only set fields are copied, so a field left null because the targets differed does
            // not wipe the target's value.
            if (this.Framerate != null)
            {
                target.Framerate = (int)Framerate;
            }
            if (this.Resolution != null)
            {
                target.Resolution = (int)Resolution;
            }
            if (this.Bitrate != null)
            {
                target.Bitrate = (int)Bitrate;
            }
            if (this.PayloadType1 != null)
            {
                target.PayloadType1 = (int)PayloadType1;
            }
            if (this.PayloadType2 != null)
            {
                target.PayloadType2 = (int)PayloadType2;
            }
            if (this.PolycomSdp != null)
            {
                target.PolycomSdp = (bool)PolycomSdp;
            }
        }
        /// <summary>
        /// Imports the properties from another view and adds it to the targets
        /// </summary>
        /// <param name="import">The import object whose properties to load</param>
        public void Import(PhoneVideoh264Model import)
        {
            // Wraps the single model in a list so the merge logic is kept in one place.
            this.Import(new List<PhoneVideoh264Model>() { import });
        }

        /// <summary>
        /// Imports properties from the collection of views.  If the properties varies, null will be set
        /// </summary>
        /// <param name="import">The list of import objects properties to load</param>
        public void Import(List<PhoneVideoh264Model> import)
        {
            // An empty or null import returns early and leaves the current targets and values
            // untouched.
            if (import == null || import.Count == 0)
            {
                return;
            }
            // New models are added to the existing targets, and the merge is then run over all of
            // them.
            this._Targets.AddRange(import);
            this.MergeValues(this._Targets);
        }

        /// <summary>
        /// Merges the values of a collection of data
        /// </summary>
        /// <param name="collection">The collection of data to merge.  This will be rebuilt into the targets for the bulk item</param>
        public void MergeValues(List<PhoneVideoh264Model> collection)
        {
            if (collection == null || collection.Count == 0)
            {
                return;
            }
            // The given list becomes the target list itself and replaces the old one, so later
            // setters write to exactly these models.
            this._Targets = collection;

            //Merge the framerate property
            int? framerate = collection[0].Framerate;
            // A value is kept only if every model matches the first one. For example, frame rates
            // 1,1,1 give 1, while 1,2,1 give null at the second model and the loop stops.
            for (int x = 1; x < collection.Count; x++)
            {
                if (framerate != collection[x].Framerate)
                {
                    framerate = null;
                    break;
                }
            }
            // Assigning through the property pushes an agreed value back to every target; this
            // writes each target's existing value back to it.
            this.Framerate = framerate;

            //Merge the resolution property
            int? resolution = collection[0].Resolution;
            for (int x = 1; x < collection.Count; x++)
            {
                if (resolution != collection[x].Resolution)
                {
                    resolution = null;
                    break;
                }
            }
            this.Resolution = resolution;


            //Merge the Bitrate property
            int? bitrate = collection[0].Bitrate;
            // The same agree-or-null rule is used for every field below.
            for (int x = 1; x < collection.Count; x++)
            {
                if (bitrate != collection[x].Bitrate)
                {
                    bitrate = null;
                    break;
                }
            }
            this.Bitrate = bitrate;

            //Merge the PayloadType1 property
            int? payloadType1 = collection[0].PayloadType1;
            for (int x = 1; x < collection.Count; x++)
            {
                if (payloadType1 != collection[x].PayloadType1)
                {
                    payloadType1 = null;
                    break;
                }
            }
            this.PayloadType1 = payloadType1;

            //Merge the PayloadType2 property
            int? payloadType2 = collection[0].PayloadType2;
            for (int x = 1; x < collection.Count; x++)
            {
                if (payloadType2 != collection[x].PayloadType2)
                {
                    payloadType2 = null;
                    break;
                }
            }
            this.PayloadType2 = payloadType2;

            //Merge the PolycomSdp property
            bool? polycomSdp = collection[0].PolycomSdp;
            for (int x = 1; x < collection.Count; x++)
            {
                if (polycomSdp != collection[x].PolycomSdp)
                {
                    polycomSdp = null;
                    break;
                }
            }
            this.PolycomSdp = polycomSdp;
        }

        /// <summary>
        /// Removes an instance from the collection of targets
        /// </summary>
        /// <param name="instance">The instance to remove</param>
        public void Remove(PhoneVideoh264Model instance)
        {
            // Only the target list changes; the bulk values already shown are not merged again, so
            // they can still reflect the removed model.
            this._Targets.Remove(instance);
        }
    }
}
