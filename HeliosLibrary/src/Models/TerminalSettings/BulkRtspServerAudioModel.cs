/*
 * Lets one tri-state Enabled value edit a list of RTSP server audio models at once. Import and
 * MergeValues store the list and derive Enabled, which is the shared value when all targets agree
 * and null otherwise. Setting a non-null value pushes it into every target.
 */
using BridaRex.Notification;
using HeliosLibrary.Attributes;
using HeliosLibrary.Models.Validation.Validators;
using System.Collections.Generic;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class BulkRtspServerAudioModel : BaseTerminalSettingsModel
    {
        private List<RtspServerAudioModel> _Targets = new List<RtspServerAudioModel>();

        private bool? _Enabled;

        [Notify(PropagatesNotification = true)]
		public bool? Enabled
        {
            get { return _Enabled; }
            set
            {
                _Enabled = value;
                // Null means the targets disagree, so it is stored without overwriting each
                // target's own value.
                if (value.HasValue)
                {
                    foreach (var model in _Targets)
                    {
                        model.Enabled = value.Value;
                    }
                }
            }
        }

        public void CopyData(IEnumerable<RtspServerAudioModel> targets)
        {
            foreach (var model in targets)
            {
                this.CopyData(model);
            }
        }

        public void CopyData(RtspServerAudioModel target)
        {
            if (this.Enabled != null)
            {
                target.Enabled = this.Enabled.Value;
            }
        }

        public void Import(RtspServerAudioModel import)
        {
            Import(new List<RtspServerAudioModel> { import });
        }

        public void Import(List<RtspServerAudioModel> import)
        {
            if (import == null || import.Count == 0)
            {
                return;
            }
            _Targets.AddRange(import);
            MergeValues(_Targets);
        }

        public void MergeValues(List<RtspServerAudioModel> collection)
        {
            if (collection == null || collection.Count == 0)
            {
                return;
            }
            // Keeps a reference to the caller's list rather than a copy, so changes made later
            // through either reference are seen by both.
            _Targets = collection;
            bool? first = collection[0].Enabled;
            // Example: true, true, false keeps first as true until index 2 differs, so Enabled
            // becomes null; a one-item list keeps that item's value.
            for (int x = 1; x < collection.Count; x++)
            {
                if (first.Value != collection[x].Enabled)
                {
                    first = null;
                    break;
                }
            }
            Enabled = first;
        }

        public void Remove(RtspServerAudioModel instance)
        {
            // Enabled keeps its last merged value here; only MergeValues recomputes it.
            _Targets.Remove(instance);
        }
    }
}
