/*
 * Presents several sniffer models as one editable model: each nullable property holds the value
 * all targets share, or null when they differ. Setting a property to a non-null value writes it to
 * every target, while null only marks the field as mixed. Import adds models and recomputes the
 * shared values through MergeValues. CopyData writes the non-null values onto other models, and
 * Remove drops a target without recomputing.
 */
using System;
using System.Collections.Generic;
using BridaRex.Notification;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HeliosLibrary.Models.TerminalSettings
{    public class BulkStateNetSnifferModel : BaseTerminalSettingsModel
    {
        /// <summary>
        /// The models edited through this instance. MergeValues replaces this list with the one it
        /// receives, so a caller's list passed there is shared, not copied.
        /// </summary>
        private List<StateNetSnifferModel> _Targets = new List<StateNetSnifferModel>();
        /// <summary>
        /// Null means either that targets disagree on the value or that no targets have been merged
        /// yet.
        /// </summary>
        private Nullable<bool> _Running;
        private Nullable<int> _BufferSize;
        private Nullable<int> _CapturedBytes;
        private Nullable<int> _CapturedPackets;
        /// <summary>
        /// The setter stores the value and, if it is non-null, pushes it to every target. Assigning
        /// null leaves all targets untouched.
        /// </summary>
        [Notify]
        public Nullable<bool> Running
        {
            get
            {
                return this._Running;
            }
            set
            {
                this._Running = value;
                if (value.HasValue)
                {
                    foreach (StateNetSnifferModel target in this._Targets)
                    {
                        target.Running = value.Value;
                    }
                }
            }
        }
        /// <summary>
        /// The range is 0 to int.MaxValue inclusive. IgnoreNulls lets a mixed (null) value pass
        /// validation.
        /// </summary>
        [Notify]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 2147483647, RangeBoundaryType.Inclusive)]
        [IgnoreNulls()]
        public Nullable<int> BufferSize
        {
            get
            {
                return this._BufferSize;
            }
            set
            {
                // The value is stored before the loop, so the getter reflects it even when there
                // are no targets.
                this._BufferSize = value;
                if (value.HasValue)
                {
                    foreach (StateNetSnifferModel target in this._Targets)
                    {
                        target.BufferSize = value.Value;
                    }
                }
            }
        }
        [Notify]
        [IgnoreNulls()]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 2147483647, RangeBoundaryType.Inclusive)]
        public Nullable<int> CapturedBytes
        {
            get
            {
                return this._CapturedBytes;
            }
            set
            {
                this._CapturedBytes = value;
                if (value.HasValue)
                {
                    foreach (StateNetSnifferModel target in this._Targets)
                    {
                        target.CapturedBytes = value.Value;
                    }
                }
            }
        }
        [Notify]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 2147483647, RangeBoundaryType.Inclusive)]
        [IgnoreNulls()]
        public Nullable<int> CapturedPackets
        {
            get
            {
                return this._CapturedPackets;
            }
            set
            {
                this._CapturedPackets = value;
                if (value.HasValue)
                {
                    foreach (StateNetSnifferModel target in this._Targets)
                    {
                        target.CapturedPackets = value.Value;
                    }
                }
            }
        }
        /// <summary>
        /// Applies the same selective copy to each model in turn. Enumerating a null sequence
        /// throws.
        /// </summary>
        public void CopyData(IEnumerable<StateNetSnifferModel> targets)
        {
            foreach (StateNetSnifferModel model in targets)
            {
                this.CopyData(model);
            }
        }

        /// <summary>
        /// Only fields with a value are copied, so a field that is mixed in this bulk model keeps
        /// the target's own value.
        /// </summary>
        public void CopyData(StateNetSnifferModel target)
        {
            if (this.Running.HasValue)
            {
                target.Running = this.Running.Value;
            }
            if (this.BufferSize.HasValue)
            {
                target.BufferSize = this.BufferSize.Value;
            }
            if (this.CapturedBytes.HasValue)
            {
                target.CapturedBytes = this.CapturedBytes.Value;
            }
            if (this.CapturedPackets.HasValue)
            {
                target.CapturedPackets = this.CapturedPackets.Value;
            }
        }

        public void Import(StateNetSnifferModel import)
        {
            this.Import(new List<StateNetSnifferModel> { import });
        }

        /// <summary>
        /// A null or empty list is ignored. Duplicates are not checked, so a model imported twice
        /// is listed twice and receives every pushed value twice.
        /// </summary>
        public void Import(List<StateNetSnifferModel> import)
        {
            if ((import != null) && (import.Count != 0))
            {
                this._Targets.AddRange(import);
                this.MergeValues(this._Targets);
            }
        }

        /// <summary>
        /// For each field, the value of the first element is kept until some later element differs.
        /// At that point the field becomes null and the scan stops. A one-element collection copies
        /// its values directly.
        /// </summary>
        public void MergeValues(List<StateNetSnifferModel> collection)
        {
            if ((collection != null) && (collection.Count != 0))
            {
                this._Targets = collection;
                // The seed always has a value because it is built from the element's own value, so
                // GetValueOrDefault below returns that value for the comparison. Example: buffer
                // sizes 512, 512, 1024 give 512 at index 1 and a mismatch at index 2, so
                // BufferSize becomes null.
                Nullable<bool> running = new Nullable<bool>(collection[0].Running);
                int num = 1;
                while (num < collection.Count)
                {
                    if (running.GetValueOrDefault() != collection[num].Running)
                    {
                        running = null;
                        break;
                    }
                    num++;
                }
                // The property setter pushes a common value back to all targets, which already
                // hold it. A null result pushes nothing.
                this.Running = running;
                Nullable<int> bufferSize = new Nullable<int>(collection[0].BufferSize);
                int num2 = 1;
                while (num2 < collection.Count)
                {
                    if (bufferSize.GetValueOrDefault() != collection[num2].BufferSize)
                    {
                        bufferSize = null;
                        break;
                    }
                    num2++;
                }
                this.BufferSize = bufferSize;
                Nullable<int> capturedBytes = new Nullable<int>(collection[0].CapturedBytes);
                int num3 = 1;
                while (num3 < collection.Count)
                {
                    if (capturedBytes.GetValueOrDefault() != collection[num3].CapturedBytes)
                    {
                        capturedBytes = null;
                        break;
                    }
                    num3++;
                }
                this.CapturedBytes = capturedBytes;
                Nullable<int> capturedPackets = new Nullable<int>(collection[0].CapturedPackets);
                int num4 = 1;
                while (num4 < collection.Count)
                {
                    if (capturedPackets.GetValueOrDefault() != collection[num4].CapturedPackets)
                    {
                        capturedPackets = null;
                        break;
                    }
                    num4++;
                }
                this.CapturedPackets = capturedPackets;
            }
        }

        /// <summary>
        /// The shared values are not recomputed here, so after a removal they still describe the
        /// earlier set of targets.
        /// </summary>
        public void Remove(StateNetSnifferModel instance)
        {
            this._Targets.Remove(instance);
        }
    }
}
