/*
 * Holds the switch settings for one terminal (SwitchesModel) and a bulk editor (BulkSwitchesModel)
 * that edits many of them at once. The bulk model keeps a list of target models; MergeValues
 * reduces their values to one shared value each, using null for a flag that differs, and hands
 * each switch slot's list to that slot's own MergeValues. Setting a bulk property afterwards
 * writes it straight into every target, while CopyData pushes all non-null bulk values into given
 * models. Both classes have the same four switch slots.
 */
using System.Collections.Generic;
using HeliosLibrary.Attributes;
using BridaRex.Notification;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class BulkSwitchesModel : BaseTerminalSettingsModel
    {
        /// <summary>
        /// Models that bulk edits are written to. MergeValues replaces this with the caller's list
        /// object, so later Import and Remove calls change that list too.
        /// </summary>
        private List<SwitchesModel> _Targets = new List<SwitchesModel>();

        /// <summary>
        /// Null means the targets disagree or nothing is merged yet; a null value is never pushed
        /// to the targets.
        /// </summary>
        private bool? _HttpControlEnabled;

        /// <summary>
        /// Enables HTTP lock control state for switches' output relays.
        /// </summary>
        [Notify]
        public bool? HttpControlEnabled
        {
            get { return _HttpControlEnabled; }
            // A non-null value is written to every current target at once, so changing the flag
            // takes effect without a separate CopyData call.
            set
            {
                _HttpControlEnabled = value;

                if (value.HasValue)
                {
                    foreach (var t in _Targets)
                        t.HttpControlEnabled = value.Value;
                }
            }
        }

        private BulkSwitchesSwitchModel _Switch0;

        [Notify]
        public BulkSwitchesSwitchModel Switch0
        {
            get { return _Switch0; }
            // A non-null model is pushed into Switch0 of every current target. The constructor
            // assigns it while _Targets is still empty, so nothing is copied then. The other three
            // slots follow the same pattern.
            set
            {
                _Switch0 = value;

                if (_Switch0 != null)
                {
                    foreach (var t in _Targets)
                        Switch0.CopyData(t.Switch0);
                }
            }
        }

        private BulkSwitchesSwitchModel _Switch1;

        [Notify]
        public BulkSwitchesSwitchModel Switch1
        {
            get { return _Switch1; }
            set
            {
                _Switch1 = value;

                if (_Switch1 != null)
                {
                    foreach (var t in _Targets)
                        Switch1.CopyData(t.Switch1);
                }
            }
        }

        private BulkSwitchesSwitchModel _Switch2;

        [Notify]
        public BulkSwitchesSwitchModel Switch2
        {
            get { return _Switch2; }
            set
            {
                _Switch2 = value;

                if (_Switch2 != null)
                {
                    foreach (var t in _Targets)
                        Switch2.CopyData(t.Switch2);
                }
            }
        }

        private BulkSwitchesSwitchModel _Switch3;

        [Notify]
        public BulkSwitchesSwitchModel Switch3
        {
            get { return _Switch3; }
            set
            {
                _Switch3 = value;

                if (_Switch3 != null)
                {
                    foreach (var t in _Targets)
                        Switch3.CopyData(t.Switch3);
                }
            }
        }

        public void CopyData(IEnumerable<SwitchesModel> targets)
        {
            foreach (var t in targets)
                CopyData(t);
        }

        /// <summary>
        /// Writes only what the bulk model holds: an undecided (null) flag leaves the target's own
        /// value as is, and a null slot is skipped.
        /// </summary>
        public void CopyData(SwitchesModel target)
        {
            if (HttpControlEnabled.HasValue)
                target.HttpControlEnabled = HttpControlEnabled.Value;

            if (Switch0 != null)
                Switch0.CopyData(target.Switch0);
            if (Switch1 != null)
                Switch1.CopyData(target.Switch1);
            if (Switch2 != null)
                Switch2.CopyData(target.Switch2);
            if (Switch3 != null)
                Switch3.CopyData(target.Switch3);
        }

        /// <summary>
        /// Slots 1 and 2 start enabled on output relays 0 and 1, and slots 3 and 4 keep their own
        /// defaults. SwitchID is one-based (1 to 4), while the relay numbers start at 0.
        /// </summary>
        public BulkSwitchesModel()
        {
            Switch0 = new BulkSwitchesSwitchModel { Terminal = Terminal };
            Switch1 = new BulkSwitchesSwitchModel { Terminal = Terminal };
            Switch2 = new BulkSwitchesSwitchModel { Terminal = Terminal };
            Switch3 = new BulkSwitchesSwitchModel { Terminal = Terminal };

            Switch0.Enabled = true;
            Switch0.OutputRelay = 0;
            Switch1.Enabled = true;
            Switch1.OutputRelay = 1;

            Switch0.SwitchID = 1;
            Switch1.SwitchID = 2;
            Switch2.SwitchID = 3;
            Switch3.SwitchID = 4;
        }

        public void Import(SwitchesModel import)
        {
            Import(new List<SwitchesModel> { import });
        }

        /// <summary>
        /// Null or empty input leaves the targets and the merged values unchanged. Otherwise the
        /// models are added to the existing targets, and the values are merged again over the whole
        /// set.
        /// </summary>
        public void Import(List<SwitchesModel> import)
        {
            if ((import == null) || (import.Count == 0))
                return;

            _Targets.AddRange(import);

            MergeValues(_Targets);
        }

        /// <summary>
        /// Null or empty input returns before anything changes. The merge relies on the constructor
        /// having filled all four slots, since it calls MergeValues on each of them.
        /// </summary>
        public void MergeValues(List<SwitchesModel> collection)
        {
            if ((collection == null) || (collection.Count == 0))
                return;

            _Targets = collection;

            #region Http_Lock_Control

            // The first target's flag is the starting value, and it becomes null at the first
            // target that differs. For example, true,true gives true, and true,false,true gives
            // null.
            bool? merged_httplockenabled = collection[0].HttpControlEnabled;

            for (int i = 1; i < collection.Count; i++)
            {
                if (merged_httplockenabled != collection[i].HttpControlEnabled)
                {
                    merged_httplockenabled = null;
                    break;
                }
            }

            // This goes through the property setter, so a non-null merged value is also written
            // back to every target, which already holds that value.
            HttpControlEnabled = merged_httplockenabled;

            #endregion

            #region Switch0

            // Gathers each target's Switch0 in target order so that the slot model can merge them.
            // The same is done for each of the other three slots.
            var sw0 = new List<SwitchesSwitchModel>();

            foreach (var t in collection)
                sw0.Add(t.Switch0);

            Switch0.MergeValues(sw0);

            #endregion

            #region Switch1

            var sw1 = new List<SwitchesSwitchModel>();

            foreach (var t in collection)
                sw1.Add(t.Switch1);

            Switch1.MergeValues(sw1);

            #endregion

            #region Switch2

            var sw2 = new List<SwitchesSwitchModel>();

            foreach (var t in collection)
                sw2.Add(t.Switch2);

            Switch2.MergeValues(sw2);

            #endregion

            #region Switch3

            var sw3 = new List<SwitchesSwitchModel>();

            foreach (var t in collection)
                sw3.Add(t.Switch3);

            Switch3.MergeValues(sw3);

            #endregion
        }

        /// <summary>
        /// Removes the model from the targets list only; the merged values are not recomputed.
        /// </summary>
        public void Remove(SwitchesModel instance)
        {
            _Targets.Remove(instance);
        }
    }

    public class SwitchesModel : BaseTerminalSettingsModel
    {
        /// <summary>
        /// The per-terminal flag, which is always true or false. The bulk model uses a nullable
        /// copy of it.
        /// </summary>
        private bool _HttpControlEnabled;

        /// <summary>
        /// Enables HTTP lock control state for switches' output relays.
        /// </summary>
        [Notify]
        [INIDescriptor("opt", "http_lock_ctrl", 23)]
        [Default(false)]
        public bool HttpControlEnabled
        {
            get { return _HttpControlEnabled; }
            set
            {
                _HttpControlEnabled = value;
            }
        }

        private SwitchesSwitchModel _Switch0;

        [Notify]
        public SwitchesSwitchModel Switch0
        {
            get { return _Switch0; }
            set
            {
                _Switch0 = value;
            }
        }

        private SwitchesSwitchModel _Switch1;

        [Notify]
        public SwitchesSwitchModel Switch1
        {
            get { return _Switch1; }
            set
            {
                _Switch1 = value;
            }
        }

        private SwitchesSwitchModel _Switch2;

        [Notify]
        public SwitchesSwitchModel Switch2
        {
            get { return _Switch2; }
            set
            {
                _Switch2 = value;
            }
        }

        private SwitchesSwitchModel _Switch3;

        [Notify]
        public SwitchesSwitchModel Switch3
        {
            get { return _Switch3; }
            set
            {
                _Switch3 = value;
            }
        }

        public void CopyData(List<SwitchesModel> targets)
        {
            foreach (var t in targets)
                CopyData(t);
        }

        /// <summary>
        /// Copies every value without conditions, and the target's four slots must be non-null.
        /// This is unlike the bulk CopyData, which skips values it does not hold.
        /// </summary>
        public void CopyData(SwitchesModel target)
        {
            target.HttpControlEnabled = HttpControlEnabled;
            Switch0.CopyData(target.Switch0);
            Switch1.CopyData(target.Switch1);
            Switch2.CopyData(target.Switch2);
            Switch3.CopyData(target.Switch3);
        }

        /// <summary>
        /// Applies the same slot defaults as BulkSwitchesModel, with IDs 1 to 4 and only slots 1
        /// and 2 enabled, on relays 0 and 1. The flag also starts false here.
        /// </summary>
        public SwitchesModel()
        {
            HttpControlEnabled = false;

            Switch0 = new SwitchesSwitchModel { Terminal = Terminal };
            Switch1 = new SwitchesSwitchModel { Terminal = Terminal };
            Switch2 = new SwitchesSwitchModel { Terminal = Terminal };
            Switch3 = new SwitchesSwitchModel { Terminal = Terminal };

            Switch0.Enabled = true;
            Switch0.OutputRelay = 0;
            Switch1.Enabled = true;
            Switch1.OutputRelay = 1;

            Switch0.SwitchID = 1;
            Switch1.SwitchID = 2;
            Switch2.SwitchID = 3;
            Switch3.SwitchID = 4;
        }
    }
}
