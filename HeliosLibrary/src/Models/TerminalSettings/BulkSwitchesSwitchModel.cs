/*
 * Summarizes a group of SwitchesSwitchModel instances in one bulk editor and writes edits back to
 * all of them. MergeValues (reached directly or through Import) stores the group as targets and
 * sets each nullable field to the value every target shares, or to null when any two disagree. The
 * HttpRequest and Code0 to Code9 child models merge their own lists. Assigning a non-null value to
 * a property writes it to every tracked target at once, while null leaves the targets untouched.
 * CopyData pushes every non-null field to switches that are not tracked, and Remove drops a target
 * without merging again.
 */
#pragma warning disable 1591

namespace HeliosLibrary.Models.TerminalSettings
{
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;
    using BridaRex.Notification;
    using BraviRo.Helpers;

    /// <summary>
    /// Terminal is read from the base type, and this class passes that value to each child model it
    /// creates. Every scalar field is nullable so that null can stand for "the targets differ".
    /// </summary>
    public class BulkSwitchesSwitchModel : BaseTerminalSettingsModel
    {
        /// <summary>
        /// The switches this editor currently drives. It starts empty, Import appends to it,
        /// MergeValues replaces it with the list it is given, and Remove takes one out. Every
        /// property setter loops over it, so the order of the list is the order in which targets
        /// receive a value.
        /// </summary>
        private List<SwitchesSwitchModel> _Targets = new List<SwitchesSwitchModel>();

        /// <summary>
        /// The field initializer for _Targets runs before this body, so each setter's propagation
        /// loop runs over an empty list here and nothing is copied. All eleven child models must
        /// exist before MergeValues runs, because it calls MergeValues on each one without a null
        /// check.
        /// </summary>
        public BulkSwitchesSwitchModel()
        { 
            HttpRequest = new BulkSwitchesSwitchHttpRequestModel
            { 
                Terminal = Terminal
            };

            Code0 = new BulkSwitchesSwitchCodeModel
            {
                Terminal = Terminal
            };

            Code1 = new BulkSwitchesSwitchCodeModel
            {
                Terminal = Terminal
            };

            Code2 = new BulkSwitchesSwitchCodeModel
            {
                Terminal = Terminal
            };

            Code3 = new BulkSwitchesSwitchCodeModel
            {
                Terminal = Terminal
            };

            Code4 = new BulkSwitchesSwitchCodeModel
            {
                Terminal = Terminal
            };

            Code5 = new BulkSwitchesSwitchCodeModel
            {
                Terminal = Terminal
            };

            Code6 = new BulkSwitchesSwitchCodeModel
            {
                Terminal = Terminal
            };

            Code7 = new BulkSwitchesSwitchCodeModel
            {
                Terminal = Terminal
            };

            Code8 = new BulkSwitchesSwitchCodeModel
            {
                Terminal = Terminal
            };

            Code9 = new BulkSwitchesSwitchCodeModel
            {
                Terminal = Terminal
            };
        }

        #region SwitchID

        private Nullable<Int32> _SwitchID;
        /// <summary>
        /// The Enterprise Library range validator accepts -1 through 19 inclusive, and IgnoreNulls
        /// lets null pass validation. The setter has no range check of its own, so a value outside
        /// the range is still stored and pushed to the targets.
        /// </summary>
        [RangeValidator(-1, RangeBoundaryType.Inclusive, 19, RangeBoundaryType.Inclusive)]
        [IgnoreNulls()]
        [Notify(ForceResolveProperty = "sync_switch_id")]
        public Nullable<Int32> SwitchID
        {
            set
            {
                _SwitchID = value;
                // SwitchID appears in neither CopyData nor MergeValues, so this setter is the only
                // path by which it reaches the targets. A merge leaves it as it was.
                if (value != null)
                {
                    foreach (SwitchesSwitchModel target in _Targets)
                    {
                        // The cast is reached only after the null check, so it cannot throw. Every
                        // target receives the same number.
                        target.SwitchID = (Int32)value;
                    }
                }
            }
            get { return _SwitchID; }
        }

        #endregion

        #region SwitchOnProfileRef

        private TimeProfileModel _SwitchOnProfileRef;
        /// <summary>
        /// A null reference is stored here but not pushed, so the targets keep their own profile
        /// reference. CopyData and MergeValues do not handle this property.
        /// </summary>
        [Notify()]
        public TimeProfileModel SwitchOnProfileRef
        {
            set
            {
                _SwitchOnProfileRef = value;
                if (value != null)
                {
                    foreach (SwitchesSwitchModel target in _Targets)
                    {
                        // Each target is handed the value held in this property. For a reference
                        // type, all targets then point at one object.
                        target.SwitchOnProfileRef = value;
                    }
                }
            }
            get { return _SwitchOnProfileRef; }
        }

        #endregion

        #region sync_switch_id

        /// <summary>
        /// A list of switch-ID choices built once on first read. Once built, it is returned as is
        /// even if SwitchID changes later.
        /// </summary>
        private ObservableCollection<LocalizableEnumModel> _sync_switch_id;
        public ObservableCollection<LocalizableEnumModel> sync_switch_id
        {
            get
            {
                // Both conditions are needed. While SwitchID is null nothing is built and the
                // getter keeps returning null, and a list that already exists is never rebuilt.
                if (_sync_switch_id == null && SwitchID.HasValue)
                {
                    _sync_switch_id = new ObservableCollection<LocalizableEnumModel>();

                    foreach (LocalizableEnumModel item in Enums.switch_id)
                    {
                        // Leaves out the entry for the current switch. With SwitchID 3, the text
                        // compared is "SWITCH_ID_3", so every entry except the one with that
                        // ResourceName is kept. With SwitchID -1 the text is "SWITCH_ID_-1".
                        if (item.ResourceName != "SWITCH_ID_" + SwitchID)
                        {
                            // New LocalizableEnumModel instances are created with ResourceName,
                            // Value and Text copied over, so the shared Enums.switch_id entries
                            // are not handed to this list.
                            _sync_switch_id.Add(new LocalizableEnumModel
                            {
                                ResourceName = item.ResourceName,
                                Value = item.Value,
                                Text = item.Text
                            });
                        }
                    }
                }
                // Returns null when SwitchID has never had a value at the time of the first read.
                return _sync_switch_id;
            }
        }

        #endregion

        #region Enabled

        private Nullable<Boolean> _Enabled;
        /// <summary>
        /// Enabled and Mode carry the same four Notify attributes, each naming State and the three
        /// Mode_n_Visibility properties.
        /// </summary>
        [Notify(ForceResolveProperty = "State")]
        [Notify(ForceResolveProperty = "Mode_0_Visibility")]
        [Notify(ForceResolveProperty = "Mode_1_Visibility")]
        [Notify(ForceResolveProperty = "Mode_2_Visibility")]
        public Nullable<Boolean> Enabled
        {
            set
            {
                _Enabled = value;
                // When MergeValues finds that the targets disagree, it stores null here. This
                // check then leaves every target's own Enabled value unchanged.
                if (value != null)
                {
                    foreach (SwitchesSwitchModel target in _Targets)
                    {
                        target.Enabled = (Boolean)value;
                    }
                }
            }
            get { return _Enabled; }
        }

        #endregion Enabled

        #region Mode

        private Nullable<Int32> _Mode;
        /// <summary>
        /// The only values accepted are 0, 1 or 2. IgnoreNulls makes the mixed state (null) valid.
        /// </summary>
        [RangeValidator(0, RangeBoundaryType.Inclusive, 2, RangeBoundaryType.Inclusive)]
        [IgnoreNulls()]
        [Notify(ForceResolveProperty = "State")]
        [Notify(ForceResolveProperty = "Mode_0_Visibility")]
        [Notify(ForceResolveProperty = "Mode_1_Visibility")]
        [Notify(ForceResolveProperty = "Mode_2_Visibility")]
        public Nullable<Int32> Mode
        {
            set
            {
                _Mode = value;
                if (value != null)
                {
                    foreach (SwitchesSwitchModel target in _Targets)
                    {
                        // After a merge with uniform values, this writes each target's existing
                        // Mode back to it, so the value is unchanged but the target's setter still
                        // runs.
                        target.Mode = (Int32)value;
                    }
                }
            }
            get { return _Mode; }
        }

        #endregion Mode

        #region SwitchOnDuration

        private Nullable<Int32> _SwitchOnDuration;
        /// <summary>
        /// Accepted range is 1 to 120 inclusive, so 0 fails validation here, while SyncDelay below
        /// accepts 0.
        /// </summary>
        [RangeValidator(1, RangeBoundaryType.Inclusive, 120, RangeBoundaryType.Inclusive)]
        [IgnoreNulls()]
        [Notify()]
        public Nullable<Int32> SwitchOnDuration
        {
            set
            {
                _SwitchOnDuration = value;
                if (value != null)
                {
                    foreach (SwitchesSwitchModel target in _Targets)
                    {
                        target.SwitchOnDuration = (Int32)value;
                    }
                }

            }
            get { return _SwitchOnDuration; }
        }

        #endregion

        #region SwitchOnProfile

        private Nullable<Int32> _SwitchOnProfile;
        /// <summary>
        /// Same -1 to 19 range as SwitchID. Its Notify attributes name the two On... visibility
        /// properties.
        /// </summary>
        [RangeValidator(-1, RangeBoundaryType.Inclusive, 19, RangeBoundaryType.Inclusive)]
        [IgnoreNulls()]
        [Notify(ForceResolveProperty = "OnSwitchOnDurationVisibility")]
        [Notify(ForceResolveProperty = "OnSwitchOnProfileVisibility")]
        public Nullable<Int32> SwitchOnProfile
        {
            set
            {
                _SwitchOnProfile = value;
                if (value != null)
                {
                    foreach (SwitchesSwitchModel target in _Targets)
                    {
                        target.SwitchOnProfile = (Int32)value;
                    }
                }
            }
            get { return _SwitchOnProfile; }
        }

        #endregion

        #region CallActivation
        
        private Nullable<Int32> _CallActivation;
        /// <summary>
        /// Accepted values run from 0 to 3.
        /// </summary>
        [RangeValidator(0, RangeBoundaryType.Inclusive, 3, RangeBoundaryType.Inclusive)]
        [IgnoreNulls()]
        [Notify()]
        public Nullable<Int32> CallActivation
        {
            set { 

                _CallActivation = value;
                if (value != null)
                {
                    foreach (SwitchesSwitchModel target in _Targets)
                    {
                        target.CallActivation = (Int32)value;
                    }
                }
                
            }
            get { return _CallActivation; }
        }

        #endregion

        #region QuickDialButton
        
        private Nullable<Int32> _QuickDialButton;
        /// <summary>
        /// Accepts 0 through 54, which is 55 possible values.
        /// </summary>
        [RangeValidator(0, RangeBoundaryType.Inclusive, 54, RangeBoundaryType.Inclusive)]
        [IgnoreNulls()]
        [Notify()]
        public Nullable<Int32> QuickDialButton
        {
            set { 
                
                _QuickDialButton = value;
                if (value != null)
                {
                    foreach (SwitchesSwitchModel target in _Targets)
                    {
                        target.QuickDialButton = (Int32)value;
                    }
                }
                
            }
            get { return _QuickDialButton; }
        }

        #endregion

        #region OutputRelay

        private Nullable<Int32> _OutputRelay;
        /// <summary>
        /// OutputRelay and SyncSwitch both accept -1 through 3.
        /// </summary>
        [RangeValidator(-1, RangeBoundaryType.Inclusive, 3, RangeBoundaryType.Inclusive)]
        [IgnoreNulls()]
        [Notify()]
        public Nullable<Int32> OutputRelay
        {
            set
            {
                _OutputRelay = value;
                if (value != null)
                {
                    foreach (SwitchesSwitchModel target in _Targets)
                    {
                        target.OutputRelay = (Int32)value;
                    }
                }
            }
            get { return _OutputRelay; }
        }

        #endregion

        #region SyncSwitch

        private Nullable<Int32> _SyncSwitch;
        /// <summary>
        /// Same range and the same write-through pattern as OutputRelay: a non-null value goes to
        /// every target and null goes to none.
        /// </summary>
        [RangeValidator(-1, RangeBoundaryType.Inclusive, 3, RangeBoundaryType.Inclusive)]
        [IgnoreNulls()]
        [Notify()]
        public Nullable<Int32> SyncSwitch
        {
            set
            {
                _SyncSwitch = value;
                if (value != null)
                {
                    foreach (SwitchesSwitchModel target in _Targets)
                    {
                        target.SyncSwitch = (Int32)value;
                    }
                }

            }
            get { return _SyncSwitch; }
        }

        #endregion

        #region SyncDelay

        private Nullable<Int32> _SyncDelay;
        /// <summary>
        /// Accepts 0 to 120, one value more than SwitchOnDuration allows.
        /// </summary>
        [RangeValidator(0, RangeBoundaryType.Inclusive, 120, RangeBoundaryType.Inclusive)]
        [IgnoreNulls()]
        [Notify()]
        public Nullable<Int32> SyncDelay
        {
            set
            {
                _SyncDelay = value;
                if (value != null)
                {
                    foreach (SwitchesSwitchModel target in _Targets)
                    {
                        target.SyncDelay = (Int32)value;
                    }
                }
            }
            get { return _SyncDelay; }
        }

        #endregion SyncDelay

        #region SoundType

        private Nullable<Int32> _SoundType;
        /// <summary>
        /// Accepts 0 through 3.
        /// </summary>
        [RangeValidator(0, RangeBoundaryType.Inclusive, 3, RangeBoundaryType.Inclusive)]
        [IgnoreNulls()]
        [Notify()]
        public Nullable<Int32> SoundType
        {
            set
            {
                _SoundType = value;
                if (value != null)
                {
                    foreach (SwitchesSwitchModel target in _Targets)
                    {
                        target.SoundType = (Int32)value;
                    }
                }
            }
            get { return _SoundType; }
        }

        #endregion SoundType

        #region DisplayInfo

        private Nullable<Int32> _DisplayInfo;
        /// <summary>
        /// Only 0 or 1 is accepted. CodeMode below has the same range.
        /// </summary>
        [RangeValidator(0, RangeBoundaryType.Inclusive, 1, RangeBoundaryType.Inclusive)]
        [IgnoreNulls()]
        [Notify()]
        public Nullable<Int32> DisplayInfo
        {
            set
            {
                _DisplayInfo = value;
                if (value != null)
                {
                    foreach (SwitchesSwitchModel target in _Targets)
                    {
                        target.DisplayInfo = (Int32)value;
                    }
                }
            }
            get { return _DisplayInfo; }
        }

        #endregion DisplayInfo

        #region CodeMode

        private Nullable<Int32> _CodeMode;
        /// <summary>
        /// Accepts 0 or 1, and null when the targets disagree.
        /// </summary>
        [RangeValidator(0, RangeBoundaryType.Inclusive, 1, RangeBoundaryType.Inclusive)]
        [IgnoreNulls()]
        [Notify()]
        public Nullable<Int32> CodeMode
        {
            set
            {
                _CodeMode = value;
                if (value != null)
                {
                    foreach (SwitchesSwitchModel target in _Targets)
                    {
                        target.CodeMode = (Int32)value;
                    }
                }
            }
            get { return _CodeMode; }
        }

        #endregion CodeMode

        #region HttpRequest

        /// <summary>
        /// The child model is a BulkSwitchesSwitchHttpRequestModel, and each target holds a
        /// SwitchesSwitchHttpRequestModel. The child's own CopyData handles the transfer field by
        /// field.
        /// </summary>
        private BulkSwitchesSwitchHttpRequestModel _HttpRequest;
        [Notify()]
        public BulkSwitchesSwitchHttpRequestModel HttpRequest
        {
            set
            {
                _HttpRequest = value;
                // Assigning null stores null, and MergeValues and CopyData then stop working with
                // this child. MergeValues dereferences it with no check.
                if (value != null)
                {
                    foreach (SwitchesSwitchModel target in _Targets)
                    {
                        // The loop reads the property rather than value, and the two are the same
                        // object right after the assignment. Data goes from the bulk child into
                        // each target's child and never the other way.
                        HttpRequest.CopyData(target.HttpRequest);
                    }
                }
            }
            get { return _HttpRequest; }
        }

        #endregion

        #region Code0

        /// <summary>
        /// Code0 to Code9 are ten separate child models, each mapped one to one onto the target's
        /// field with the same name.
        /// </summary>
        private BulkSwitchesSwitchCodeModel _Code0;
        [Notify()]
        public BulkSwitchesSwitchCodeModel Code0
        {
            set
            {
                _Code0 = value;
                if (value != null)
                {
                    foreach (SwitchesSwitchModel target in _Targets)
                    {
                        // Pushes the new child's contents into each target's Code0. The child's
                        // CopyData decides which of its fields are copied.
                        Code0.CopyData(target.Code0);
                    }
                }
            }
            get { return _Code0; }
        }

        #endregion

        #region Code1

        private BulkSwitchesSwitchCodeModel _Code1;
        [Notify()]
        public BulkSwitchesSwitchCodeModel Code1
        {
            set
            {
                _Code1 = value;
                if (value != null)
                {
                    foreach (SwitchesSwitchModel target in _Targets)
                    {
                        // Same one-way copy as Code0, into each target's Code1.
                        Code1.CopyData(target.Code1);
                    }
                }
            }
            get { return _Code1; }
        }

        #endregion

        #region Code2

        private BulkSwitchesSwitchCodeModel _Code2;
        [Notify()]
        public BulkSwitchesSwitchCodeModel Code2
        {
            set
            {
                _Code2 = value;
                if (value != null)
                {
                    foreach (SwitchesSwitchModel target in _Targets)
                    {
                        // Writes into each target's Code2 in _Targets order.
                        Code2.CopyData(target.Code2);
                    }
                }
            }
            get { return _Code2; }
        }

        #endregion

        #region Code3

        private BulkSwitchesSwitchCodeModel _Code3;
        [Notify()]
        public BulkSwitchesSwitchCodeModel Code3
        {
            set
            {
                _Code3 = value;
                if (value != null)
                {
                    foreach (SwitchesSwitchModel target in _Targets)
                    {
                        // Writes into each target's Code3.
                        Code3.CopyData(target.Code3);
                    }
                }
            }
            get { return _Code3; }
        }

        #endregion

        #region Code4

        private BulkSwitchesSwitchCodeModel _Code4;
        [Notify()]
        public BulkSwitchesSwitchCodeModel Code4
        {
            set
            {
                _Code4 = value;
                if (value != null)
                {
                    foreach (SwitchesSwitchModel target in _Targets)
                    {
                        // Writes into each target's Code4.
                        Code4.CopyData(target.Code4);
                    }
                }
            }
            get { return _Code4; }
        }

        #endregion

        #region Code5

        private BulkSwitchesSwitchCodeModel _Code5;
        [Notify()]
        public BulkSwitchesSwitchCodeModel Code5
        {
            set
            {
                _Code5 = value;
                if (value != null)
                {
                    foreach (SwitchesSwitchModel target in _Targets)
                    {
                        // Writes into each target's Code5.
                        Code5.CopyData(target.Code5);
                    }
                }
            }
            get { return _Code5; }
        }

        #endregion

        #region Code6

        private BulkSwitchesSwitchCodeModel _Code6;
        [Notify()]
        public BulkSwitchesSwitchCodeModel Code6
        {
            set
            {
                _Code6 = value;
                if (value != null)
                {
                    foreach (SwitchesSwitchModel target in _Targets)
                    {
                        // Writes into each target's Code6.
                        Code6.CopyData(target.Code6);
                    }
                }
            }
            get { return _Code6; }
        }

        #endregion

        #region Code7

        private BulkSwitchesSwitchCodeModel _Code7;
        [Notify()]
        public BulkSwitchesSwitchCodeModel Code7
        {
            set
            {
                _Code7 = value;
                if (value != null)
                {
                    foreach (SwitchesSwitchModel target in _Targets)
                    {
                        // Writes into each target's Code7.
                        Code7.CopyData(target.Code7);
                    }
                }
            }
            get { return _Code7; }
        }

        #endregion

        #region Code8

        private BulkSwitchesSwitchCodeModel _Code8;
        [Notify()]
        public BulkSwitchesSwitchCodeModel Code8
        {
            set
            {
                _Code8 = value;
                if (value != null)
                {
                    foreach (SwitchesSwitchModel target in _Targets)
                    {
                        // Writes into each target's Code8.
                        Code8.CopyData(target.Code8);
                    }
                }
            }
            get { return _Code8; }
        }

        #endregion

        #region Code9

        private BulkSwitchesSwitchCodeModel _Code9;
        [Notify()]
        public BulkSwitchesSwitchCodeModel Code9
        {
            set
            {
                _Code9 = value;
                if (value != null)
                {
                    foreach (SwitchesSwitchModel target in _Targets)
                    {
                        // Writes into each target's Code9. The targets hold
                        // SwitchesSwitchCodeModel instances, and the bulk side holds
                        // BulkSwitchesSwitchCodeModel.
                        Code9.CopyData(target.Code9);
                    }
                }
            }
            get { return _Code9; }
        }

        #endregion

        /// <summary>
        /// Applies the current bulk values to switches that need not be in _Targets, one at a time,
        /// in the order the sequence gives them. The sequence is read once and _Targets is not
        /// changed.
        /// </summary>
        public void CopyData(IEnumerable<SwitchesSwitchModel> targets)
        {
            foreach (SwitchesSwitchModel target in targets)
            {
                CopyData(target);
            }
        }

        /// <summary>
        /// Copies only the fields that have a value, so a field left null by a merge (because the
        /// targets differed) does not overwrite the target. For example, if Mode is null and
        /// SyncDelay is 10, only SyncDelay and the other set fields change on the target.
        /// </summary>
        public void CopyData(SwitchesSwitchModel target)
        {
            // Each scalar is read through .Value only after HasValue is checked, so a null field
            // is skipped rather than throwing.
            if (Enabled.HasValue)
            {
                target.Enabled = Enabled.Value;
            }

            if (Mode.HasValue)
            {
                target.Mode = Mode.Value;
            }

            if (SwitchOnDuration.HasValue)
            {
                target.SwitchOnDuration = SwitchOnDuration.Value;
            }

            if (SwitchOnProfile.HasValue)
            {
                target.SwitchOnProfile = SwitchOnProfile.Value;
            }

            if (CallActivation.HasValue)
            {
                target.CallActivation = CallActivation.Value;
            }

            if (QuickDialButton.HasValue)
            {
                target.QuickDialButton = QuickDialButton.Value;
            }

            if (OutputRelay.HasValue)
            {
                target.OutputRelay = OutputRelay.Value;
            }

            if (SyncSwitch.HasValue)
            {
                target.SyncSwitch = SyncSwitch.Value;
            }

            if (SyncDelay.HasValue)
            {
                target.SyncDelay = SyncDelay.Value;
            }

            if (SoundType.HasValue)
            {
                target.SoundType = SoundType.Value;
            }

            if (DisplayInfo.HasValue)
            {
                target.DisplayInfo = DisplayInfo.Value;
            }

            if (CodeMode.HasValue)
            {
                target.CodeMode = CodeMode.Value;
            }

            // The child models use reference checks instead of HasValue, and the child's own
            // CopyData picks which fields to copy. The target's matching child must be non-null
            // for the call to be useful.
            if (HttpRequest != null)
            {
                HttpRequest.CopyData(target.HttpRequest);
            }

            // Code0 to Code9 are copied in order, each into the target's field with the same
            // number.
            if (Code0 != null)
            {
                Code0.CopyData(target.Code0);
            }

            if (Code1 != null)
            {
                Code1.CopyData(target.Code1);
            }

            if (Code2 != null)
            {
                Code2.CopyData(target.Code2);
            }

            if (Code3 != null)
            {
                Code3.CopyData(target.Code3);
            }

            if (Code4 != null)
            {
                Code4.CopyData(target.Code4);
            }

            if (Code5 != null)
            {
                Code5.CopyData(target.Code5);
            }

            if (Code6 != null)
            {
                Code6.CopyData(target.Code6);
            }

            if (Code7 != null)
            {
                Code7.CopyData(target.Code7);
            }

            if (Code8 != null)
            {
                Code8.CopyData(target.Code8);
            }

            // Code9 is the last step, so all scalar fields and HttpRequest are already copied when
            // the code models are written.
            if (Code9 != null)
            {
                Code9.CopyData(target.Code9);
            }
        }

        /// <summary>
        /// Wraps the single switch in a one-element list so the list overload does the merging. A
        /// null argument becomes a list holding null, which passes the Count check.
        /// </summary>
        public void Import(SwitchesSwitchModel import)
        {
            Import(new List<SwitchesSwitchModel> { import });
        }

        /// <summary>
        /// Adds switches to those already tracked and merges again over the whole set. Values
        /// already shown can become null when a new switch differs.
        /// </summary>
        public void Import(List<SwitchesSwitchModel> import)
        {
            // Returns with no change for null or empty input, so the current targets and merged
            // values stay as they are.
            if (import == null || import.Count == 0)
            {
                return;
            }

            // AddRange does not skip duplicates. An instance added twice stays in the list twice
            // and receives every value twice.
            _Targets.AddRange(import);
            // Passes _Targets itself, so the reassignment inside MergeValues keeps the same list.
            MergeValues(_Targets);
        }

        /// <summary>
        /// Takes the caller's list as the new target set and recomputes every field from it. Each
        /// scalar runs the same loop: take the first switch's value, compare it with each later
        /// switch, and drop to null at the first mismatch.
        /// </summary>
        public void MergeValues(List<SwitchesSwitchModel> collection)
        {
            // Null or empty input returns at once, so _Targets is not replaced and no field is
            // reset.
            if (collection == null || collection.Count == 0)
            {
                return;
            }

            // Stores the reference and does not copy the list, so later Add or Remove calls on
            // that list, by the caller or by this class, change one shared list.
            _Targets = collection;

            // The local variables have the same names as the backing fields and hide them in this
            // method. Each result is therefore written through the public setter, which also
            // pushes it to the targets.
            Nullable<Boolean> _Enabled = collection[0].Enabled;
            // With one switch, this loop does not run and the field takes that switch's value.
            for (int i = 1; i < collection.Count; i++)
            {
                // Example: Enabled values true, true, false. At i=1 they match. At i=2 they
                // differ, so the result becomes null and the loop stops.
                if (_Enabled != collection[i].Enabled)
                {
                    _Enabled = null;
                    break;
                }
            }
            // A uniform value is written back to every target, which gives each one its own value
            // again. A mixed (null) result leaves the targets as they are.
            Enabled = _Enabled;

            // Example for Mode: values 1, 1, 1 give 1, and values 1, 2, 1 give null at i=1.
            Nullable<Int32> _Mode = collection[0].Mode;
            for (int i = 1; i < collection.Count; i++)
            {
                if (_Mode != collection[i].Mode)
                {
                    _Mode = null;
                    break;
                }
            }
            Mode = _Mode;

            // The loop stops at the first mismatch, so at most Count-1 comparisons are made for
            // each field.
            Nullable<Int32> _SwitchOnDuration = collection[0].SwitchOnDuration;
            for (int i = 1; i < collection.Count; i++)
            {
                if (_SwitchOnDuration != collection[i].SwitchOnDuration)
                {
                    _SwitchOnDuration = null;
                    break;
                }
            }
            SwitchOnDuration = _SwitchOnDuration;

            // The same first-value loop is applied to SwitchOnProfile. SwitchOnProfileRef and
            // SwitchID are not merged.
            Nullable<Int32> _SwitchOnProfile = collection[0].SwitchOnProfile;
            for (int i = 1; i < collection.Count; i++)
            {
                if (_SwitchOnProfile != collection[i].SwitchOnProfile)
                {
                    _SwitchOnProfile = null;
                    break;
                }
            }
            SwitchOnProfile = _SwitchOnProfile;

            // Each of the remaining scalar fields is merged in the same way, one after another,
            // and each result is assigned before the next field is read.
            Nullable<Int32> _CallActivation = collection[0].CallActivation;
            for (int i = 1; i < collection.Count; i++)
            {
                if (_CallActivation != collection[i].CallActivation)
                {
                    _CallActivation = null;
                    break;
                }
            }
            CallActivation = _CallActivation;

            Nullable<Int32> _QuickDialButton = collection[0].QuickDialButton;
            for (int i = 1; i < collection.Count; i++)
            {
                if (_QuickDialButton != collection[i].QuickDialButton)
                {
                    _QuickDialButton = null;
                    break;
                }
            }
            QuickDialButton = _QuickDialButton;

            Nullable<Int32> _OutputRelay = collection[0].OutputRelay;
            for (int i = 1; i < collection.Count; i++)
            {
                if (_OutputRelay != collection[i].OutputRelay)
                {
                    _OutputRelay = null;
                    break;
                }
            }
            OutputRelay = _OutputRelay;

            Nullable<Int32> _SyncSwitch = collection[0].SyncSwitch;
            for (int i = 1; i < collection.Count; i++)
            {
                if (_SyncSwitch != collection[i].SyncSwitch)
                {
                    _SyncSwitch = null;
                    break;
                }
            }
            SyncSwitch = _SyncSwitch;

            Nullable<Int32> _SyncDelay = collection[0].SyncDelay;
            for (int i = 1; i < collection.Count; i++)
            {
                if (_SyncDelay != collection[i].SyncDelay)
                {
                    _SyncDelay = null;
                    break;
                }
            }
            SyncDelay = _SyncDelay;

            Nullable<Int32> _SoundType = collection[0].SoundType;
            for (int i = 1; i < collection.Count; i++)
            {
                if (_SoundType != collection[i].SoundType)
                {
                    _SoundType = null;
                    break;
                }
            }
            SoundType = _SoundType;

            Nullable<Int32> _DisplayInfo = collection[0].DisplayInfo;
            for (int i = 1; i < collection.Count; i++)
            {
                if (_DisplayInfo != collection[i].DisplayInfo)
                {
                    _DisplayInfo = null;
                    break;
                }
            }
            DisplayInfo = _DisplayInfo;

            Nullable<Int32> _CodeMode = collection[0].CodeMode;
            for (int i = 1; i < collection.Count; i++)
            {
                if (_CodeMode != collection[i].CodeMode)
                {
                    _CodeMode = null;
                    break;
                }
            }
            // CodeMode is the last scalar field merged. The child models follow.
            CodeMode = _CodeMode;

            // HttpRequest
            List<SwitchesSwitchHttpRequestModel> HttpRequests = new List<SwitchesSwitchHttpRequestModel>();
            // Builds a parallel list that keeps the order of the collection, so the child model
            // compares the requests in the same order as the switches.
            foreach (SwitchesSwitchModel switchModel in collection)
            {
                HttpRequests.Add(switchModel.HttpRequest);
            }
            // Hands the nested merge to the child's own MergeValues. HttpRequest must be non-null
            // here, because there is no check.
            HttpRequest.MergeValues(HttpRequests);
                
            // Code0
            List<SwitchesSwitchCodeModel> Code0s = new List<SwitchesSwitchCodeModel>();
            foreach (SwitchesSwitchModel switchModel in collection)
            {
                Code0s.Add(switchModel.Code0);
            }
            // Code0 to Code9 each gather the matching code model from every switch and merge it
            // the same way as HttpRequest, in ascending order.
            Code0.MergeValues(Code0s);

            // Code1
            List<SwitchesSwitchCodeModel> Code1s = new List<SwitchesSwitchCodeModel>();
            foreach (SwitchesSwitchModel switchModel in collection)
            {
                Code1s.Add(switchModel.Code1);
            }
            Code1.MergeValues(Code1s);

            // Code2
            List<SwitchesSwitchCodeModel> Code2s = new List<SwitchesSwitchCodeModel>();
            foreach (SwitchesSwitchModel switchModel in collection)
            {
                Code2s.Add(switchModel.Code2);
            }
            Code2.MergeValues(Code2s);

            // Code3
            List<SwitchesSwitchCodeModel> Code3s = new List<SwitchesSwitchCodeModel>();
            foreach (SwitchesSwitchModel switchModel in collection)
            {
                Code3s.Add(switchModel.Code3);
            }
            Code3.MergeValues(Code3s);

            // Code4
            List<SwitchesSwitchCodeModel> Code4s = new List<SwitchesSwitchCodeModel>();
            foreach (SwitchesSwitchModel switchModel in collection)
            {
                Code4s.Add(switchModel.Code4);
            }
            Code4.MergeValues(Code4s);

            // Code5
            List<SwitchesSwitchCodeModel> Code5s = new List<SwitchesSwitchCodeModel>();
            foreach (SwitchesSwitchModel switchModel in collection)
            {
                Code5s.Add(switchModel.Code5);
            }
            Code5.MergeValues(Code5s);

            // Code6
            List<SwitchesSwitchCodeModel> Code6s = new List<SwitchesSwitchCodeModel>();
            foreach (SwitchesSwitchModel switchModel in collection)
            {
                Code6s.Add(switchModel.Code6);
            }
            Code6.MergeValues(Code6s);

            // Code7
            List<SwitchesSwitchCodeModel> Code7s = new List<SwitchesSwitchCodeModel>();
            foreach (SwitchesSwitchModel switchModel in collection)
            {
                Code7s.Add(switchModel.Code7);
            }
            Code7.MergeValues(Code7s);

            // Code8
            List<SwitchesSwitchCodeModel> Code8s = new List<SwitchesSwitchCodeModel>();
            foreach (SwitchesSwitchModel switchModel in collection)
            {
                Code8s.Add(switchModel.Code8);
            }
            Code8.MergeValues(Code8s);

            // Code9
            List<SwitchesSwitchCodeModel> Code9s = new List<SwitchesSwitchCodeModel>();
            foreach (SwitchesSwitchModel switchModel in collection)
            {
                Code9s.Add(switchModel.Code9);
            }
            // The last child merge. After it, all scalar fields and all eleven child models
            // reflect the current collection.
            Code9.MergeValues(Code9s);

        }

        /// <summary>
        /// Stops tracking one switch so that later setter calls no longer write to it. The merged
        /// values are not recomputed.
        /// </summary>
        public void Remove(SwitchesSwitchModel instance)
        {
            // List.Remove removes only the first matching entry and does nothing if the instance
            // is absent. A duplicate added by Import stays tracked.
            _Targets.Remove(instance);
        }
    }
}
