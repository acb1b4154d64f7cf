/*
 * Lets one editor hold a single value for each of five RTSP video settings across a group of
 * RtspServerVideoModel instances. The group is built with Import, which appends instances and then
 * calls MergeValues over the whole list. MergeValues reduces each setting to its common value, or
 * to null when the targets disagree. It writes each result through the property setters. A setter
 * given a non-null value pushes it into every current target, while null means "mixed" and leaves
 * the targets alone. CopyData applies the non-null settings to instances outside the group.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class BulkRtspServerVideoModel : BaseTerminalSettingsModel
    {
        /// <summary>
        /// The group the setters write into. MergeValues replaces this list with the one it is
        /// given, which can be the caller's own list.
        /// </summary>
        private List<RtspServerVideoModel> _Targets = new List<RtspServerVideoModel>();

        private Nullable<Boolean> _Enabled;
        [BridaRex.Notification.Notify]
        public Nullable<Boolean> Enabled
        {
            get
            {
                return _Enabled;
            }
            set
            {
                _Enabled = value;
                // Only a concrete value is copied into each target. Null means the targets hold
                // different values.
                if (value != null)
                {
                    foreach (var target in _Targets)
                    {
                        target.Enabled = (Boolean)value;
                    }
                }
            }
        }

        private Nullable<Int32> _Codec;
        /// <summary>
        /// Codec, Framerate, Resolution and Bitrate follow this pattern. IgnoreNulls skips the
        /// range check when the value is mixed, and the inclusive range here is 0..4.
        /// </summary>
        [BridaRex.Notification.Notify]
        [IgnoreNulls]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 4, RangeBoundaryType.Inclusive)]
        public Nullable<Int32> Codec
        {
            get
            {
                return _Codec;
            }
            set
            {
                _Codec = value;
                if (value != null)
                {
                    foreach (var target in _Targets)
                    {
                        target.Codec = (Int32)value;
                    }
                }
            }
        }

        private Nullable<Int32> _Framerate;
        /// <summary>
        /// Integer codes from 0 to 2. This range differs from the 1..15 framerate in the picture
        /// model.
        /// </summary>
        [BridaRex.Notification.Notify]
        [IgnoreNulls]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 2, RangeBoundaryType.Inclusive)]
        public Nullable<Int32> Framerate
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
                        target.Framerate = (Int32)value;
                    }
                }
            }
        }

        private Nullable<Int32> _Resolution;
        [BridaRex.Notification.Notify]
        [IgnoreNulls]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 3, RangeBoundaryType.Inclusive)]
        public Nullable<Int32> Resolution
        {
            get
            {
                return _Resolution;
            }
            set
            {
                _Resolution = value;
                if (value != null)
                {
                    foreach (var target in _Targets)
                    {
                        target.Resolution = (Int32)value;
                    }
                }
            }
        }

        private Nullable<Int32> _Bitrate;
        [BridaRex.Notification.Notify]
        [IgnoreNulls]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 8, RangeBoundaryType.Inclusive)]
        public Nullable<Int32> Bitrate
        {
            get
            {
                return _Bitrate;
            }
            set
            {
                _Bitrate = value;
                if (value != null)
                {
                    foreach (var target in _Targets)
                    {
                        target.Bitrate = (Int32)value;
                    }
                }
            }
        }



        /// <summary>
        /// Each item goes through the single-target overload. The enumerable must not be null,
        /// because foreach would throw.
        /// </summary>
        public void CopyData(IEnumerable<RtspServerVideoModel> targets)
        {
            foreach (var i in targets)
            {
                CopyData(i);
            }
        }

        public void CopyData(RtspServerVideoModel target)
        {
            // Each setting is copied only when it is non-null. A null setting leaves the target's
            // current value untouched.
            if (Enabled != null)
            {
                target.Enabled = (Boolean)Enabled;
            }
            
            if (Codec != null)
            {
                target.Codec = (Int32)Codec;
            }
            
            if (Framerate != null)
            {
                target.Framerate = (Int32)Framerate;
            }
            
            if (Resolution != null)
            {
                target.Resolution = (Int32)Resolution;
            }
            
            if (Bitrate != null)
            {
                target.Bitrate = (Int32)Bitrate;
            }
        }

        public void Import(RtspServerVideoModel import)
        {
            Import(new List<RtspServerVideoModel>() { import });
        }

        public void Import(List<RtspServerVideoModel> import)
        {
            // A null or empty list leaves the group and the merged values unchanged.
            if (import == null || import.Count == 0)
            {
                return;
            }

            _Targets.AddRange(import);

            // The merge runs over every target, so a newcomer with a different codec turns a
            // shared Codec into null.
            MergeValues(_Targets);
        }

        /// <summary>
        /// An empty or null collection returns before _Targets is replaced, so the previous group
        /// stays in place.
        /// </summary>
        public void MergeValues(List<RtspServerVideoModel> collection)
        {
            if (collection == null || collection.Count == 0)
            {
                return;
            }

            _Targets = collection;

            // Scans from the second item and stops at the first mismatch. Enabled true, true,
            // false gives null, and true, true gives true.
            Nullable<Boolean> Enabled = collection[0].Enabled;

            for (Int32 i = 1; i < collection.Count; i++)
            {
                if (Enabled != collection[i].Enabled)
                {
                    Enabled = null;
                    break;
                }
            }

            // Assigning through the setter writes an agreed value back into every target. Every
            // target already holds it, so nothing changes.
            this.Enabled = Enabled;

            Nullable<Int32> Codec = collection[0].Codec;

            for (Int32 i = 1; i < collection.Count; i++)
            {
                if (Codec != collection[i].Codec)
                {
                    Codec = null;
                    break;
                }
            }

            this.Codec = Codec;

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

            Nullable<Int32> Resolution = collection[0].Resolution;

            for (Int32 i = 1; i < collection.Count; i++)
            {
                if (Resolution != collection[i].Resolution)
                {
                    Resolution = null;
                    break;
                }
            }

            this.Resolution = Resolution;

            Nullable<Int32> Bitrate = collection[0].Bitrate;

            for (Int32 i = 1; i < collection.Count; i++)
            {
                if (Bitrate != collection[i].Bitrate)
                {
                    Bitrate = null;
                    break;
                }
            }

            // Bitrate is merged last. It follows the same rule as the other four settings.
            this.Bitrate = Bitrate;

        }

        public void Remove(RtspServerVideoModel instance)
        {
            // List.Remove takes out only the first matching instance and returns false if the
            // instance is absent. The merged values keep their state until the next merge.
            _Targets.Remove(instance);
        }
    }
}
