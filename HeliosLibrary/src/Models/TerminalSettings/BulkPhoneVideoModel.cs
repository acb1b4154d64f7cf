/*
 * Edits the video settings of many PhoneVideoModel targets as one. Dscp and MaxPacketSize are held
 * here directly, while the four codec slots and the h264 and h263Plus groups are each handled by a
 * child bulk model. MergeValues adopts the target list and hands each child the matching
 * sub-models of every target. It also sets Dscp and MaxPacketSize to their shared value, or to
 * null when the targets differ. After that, a non-null value set here is written into every
 * target, and CopyData pushes all non-null settings into any given model; Import adds targets and
 * re-runs the merge over the whole list.
 */
using BridaRex.Notification;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Security;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class BulkPhoneVideoModel : BaseTerminalSettingsModel
    {
        /// <summary>
        /// Dscp and MaxPacketSize edits are written into these targets; the child models keep their
        /// own lists, which MergeValues fills.
        /// </summary>
        private List<PhoneVideoModel> _Targets = new List<PhoneVideoModel>();
        /// <summary>
        /// One child per codec slot; during MergeValues each receives the matching codec model of
        /// all targets, so its Type edits go straight to them.
        /// </summary>
        private BulkPhoneVideoCodecModel _Codec0;
        private BulkPhoneVideoCodecModel _Codec1;
        private BulkPhoneVideoCodecModel _Codec2;
        private BulkPhoneVideoCodecModel _Codec3;
        private int? _Dscp;
        private int? _MaxPacketSize;
        private BulkPhoneVideoh264Model _h264;
        private BulkPhoneVideoh263PlusModel _h263Plus;
        public BulkPhoneVideoCodecModel Codec0
        {
            get
            {
                return this._Codec0;
            }
            // Assigning a new child copies its non-null Type into the matching codec of each
            // current target; the new child itself has no targets until MergeValues runs.
            set
            {
                this._Codec0 = value;

                if (value != null)
                {
                    foreach (var item in this._Targets)
                    {
                        this.Codec0.CopyData(item.Codec0);
                    }
                }
            }
        }
        
        public BulkPhoneVideoCodecModel Codec1
        {
            get
            {
                return this._Codec1;
            }
            set
            {
                this._Codec1 = value;

                if (value != null)
                {
                    foreach (var item in this._Targets)
                    {
                        this.Codec1.CopyData(item.Codec1);
                    }
                }
            }
        }
        
        public BulkPhoneVideoCodecModel Codec2
        {
            get
            {
                return this._Codec2;
            }
            set
            {
                this._Codec2 = value;

                if (value != null)
                {
                    foreach (var item in this._Targets)
                    {
                        this.Codec2.CopyData(item.Codec2);
                    }
                }
            }
        }
        
        public BulkPhoneVideoCodecModel Codec3
        {
            get
            {
                return this._Codec3;
            }
            set
            {
                this._Codec3 = value;

                if (value != null)
                {
                    foreach (var item in this._Targets)
                    {
                        this.Codec3.CopyData(item.Codec3);
                    }
                }
            }
        }
        
        /// <summary>
        /// IgnoreNulls lets null, the value for targets that differ, pass validation; only a set
        /// value is range-checked.
        /// </summary>
        [Notify]
        [IgnoreNulls]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 255, RangeBoundaryType.Inclusive)]
        public int? Dscp
        {
            get
            {
                return this._Dscp;
            }
            set
            {
                this._Dscp = value;

                // Null leaves each target's own Dscp untouched, so a mixed group stays mixed until
                // a value is set.
                if (value.HasValue)
                {
                    foreach (var item in this._Targets)
                    {
                        item.Dscp = value.Value;
                    }
                }
            }
        }
        
        [Notify]
        [IgnoreNulls]
        [RangeValidator(256, RangeBoundaryType.Inclusive, 1460, RangeBoundaryType.Inclusive)]
        public int? MaxPacketSize
        {
            get
            {
                return this._MaxPacketSize;
            }
            set
            {
                this._MaxPacketSize = value;

                if (value.HasValue)
                {
                    foreach (var item in this._Targets)
                    {
                        item.MaxPacketSize = value.Value;
                    }
                }
            }
        }
        
        public BulkPhoneVideoh264Model h264
        {
            get
            {
                return this._h264;
            }
            set
            {
                this._h264 = value;

                // Same pattern as the codec slots; the child's CopyData decides what reaches each
                // target's h264 model.
                if (value != null)
                {
                    foreach (var item in this._Targets)
                    {
                        this.h264.CopyData(item.h264);
                    }
                }
            }
        }
        
        public BulkPhoneVideoh263PlusModel h263Plus
        {
            get
            {
                return this._h263Plus;
            }
            set
            {
                this._h263Plus = value;

                if (value != null)
                {
                    foreach (var item in this._Targets)
                    {
                        this.h263Plus.CopyData(item.h263Plus);
                    }
                }
            }
        }

        /// <summary>
        /// MergeValues and CopyData call the children without null checks beyond CopyData's own, so
        /// all six are created here; Terminal is read from this model as it is at construction.
        /// </summary>
        public BulkPhoneVideoModel()
        {
            this.Codec0 = new BulkPhoneVideoCodecModel { Terminal = this.Terminal };
            this.Codec1 = new BulkPhoneVideoCodecModel { Terminal = this.Terminal };
            this.Codec2 = new BulkPhoneVideoCodecModel { Terminal = this.Terminal };
            this.Codec3 = new BulkPhoneVideoCodecModel { Terminal = this.Terminal };
            this.h264 = new BulkPhoneVideoh264Model { Terminal = this.Terminal };
            this.h263Plus = new BulkPhoneVideoh263PlusModel { Terminal = this.Terminal };

            // With no targets yet, these Types reach no model; the first merge replaces them with
            // the targets' shared Type or null.
            this.Codec0.Type = 1;
            this.Codec1.Type = 4;
        }

        public void CopyData(IEnumerable<PhoneVideoModel> targets)
        {
            foreach (var item in targets)
            {
                this.CopyData(item);
            }
        }

        /// <summary>
        /// Only values that are set are written; null fields, such as ones left mixed after a
        /// merge, leave the target's value as it is, and a child set to null is skipped.
        /// </summary>
        public void CopyData(PhoneVideoModel target)
        {
            if (this.Codec0 != null)
            {
                this.Codec0.CopyData(target.Codec0);
            }
            if (this.Codec1 != null)
            {
                this.Codec1.CopyData(target.Codec1);
            }
            if (this.Codec2 != null)
            {
                this.Codec2.CopyData(target.Codec2);
            }
            if (this.Codec3 != null)
            {
                this.Codec3.CopyData(target.Codec3);
            }
            if (this.Dscp != null)
            {
                target.Dscp = this.Dscp.Value;
            }
            if (this.MaxPacketSize != null)
            {
                target.MaxPacketSize = this.MaxPacketSize.Value;
            }
            if (this.h264 != null)
            {
                this.h264.CopyData(target.h264);
            }
            if (this.h263Plus != null)
            {
                this.h263Plus.CopyData(target.h263Plus);
            }
        }


        public void Import(PhoneVideoModel import)
        {
            this.Import(new List<PhoneVideoModel> { import });
        }

        /// <summary>
        /// Adds to the existing targets rather than replacing them, then merges over all of them;
        /// null or empty input changes nothing.
        /// </summary>
        public void Import(List<PhoneVideoModel> import)
        {
            if (import == null ||
                import.Count == 0)
            {
                return;
            }

            this._Targets.AddRange(import);            

            this.MergeValues(this._Targets);
        }

        
        /// <summary>
        /// Requires all six child models to be non-null, since they are called without checks; the
        /// passed list itself becomes the target list.
        /// </summary>
        public void MergeValues(List<PhoneVideoModel> collection)
        {
            if (collection == null ||
                collection.Count == 0)
            {
                return;
            }

            this._Targets = collection;
            // **** Codec0
            var mergeListCodec0 = new List<PhoneVideoCodecModel>();
            foreach (var item in collection)
            {
                mergeListCodec0.Add(item.Codec0);
            }
            this.Codec0.MergeValues(mergeListCodec0);
            // **** Codec1
            var mergeListCodec1 = new List<PhoneVideoCodecModel>();
            foreach (var item in collection)
            {
                mergeListCodec1.Add(item.Codec1);
            }
            this.Codec1.MergeValues(mergeListCodec1);
            // **** Codec2
            var mergeListCodec2 = new List<PhoneVideoCodecModel>();
            foreach (var item in collection)
            {
                mergeListCodec2.Add(item.Codec2);
            }
            this.Codec2.MergeValues(mergeListCodec2);
            // **** Codec3
            var mergeListCodec3 = new List<PhoneVideoCodecModel>();
            foreach (var item in collection)
            {
                mergeListCodec3.Add(item.Codec3);
            }
            this.Codec3.MergeValues(mergeListCodec3);
            // **** Dscp
            var targetDscp = new int?(collection[0].Dscp);

            for (int i = 1; i < collection.Count; i++)
            {
                if (targetDscp != collection[i].Dscp)
                {
                    targetDscp = null;
                    break;
                }
            }

            // Through the setter, a shared value is written back into every target unchanged; null
            // writes nothing.
            this.Dscp = targetDscp;
            // **** MaxPacketSize
            var targetMaxPacketSize = new int?(collection[0].MaxPacketSize);

            for (int i = 1; i < collection.Count; i++)
            {
                if (targetMaxPacketSize != collection[i].MaxPacketSize)
                {
                    targetMaxPacketSize = null;
                    break;
                }
            }

            this.MaxPacketSize = targetMaxPacketSize;
            // **** h264
            var mergeListh264 = new List<PhoneVideoh264Model>();
            foreach (var item in collection)
            {
                mergeListh264.Add(item.h264);
            }
            this.h264.MergeValues(mergeListh264);
            // **** h263Plus
            var mergeListh263Plus = new List<PhoneVideoh263PlusModel>();
            foreach (var item in collection)
            {
                mergeListh263Plus.Add(item.h263Plus);
            }
            this.h263Plus.MergeValues(mergeListh263Plus);
        }


        /// <summary>
        /// Removes from this list only; the children's target lists and all merged values stay as
        /// they were until MergeValues runs again, so later child edits still reach the removed
        /// model's sub-models.
        /// </summary>
        public void Remove(PhoneVideoModel instance)
        {
            this._Targets.Remove(instance);
        }

    }
}
