/*
 * Holds the settings of one switch on a terminal. Most scalar properties are mapped to an INI key
 * in the "lock%" section and carry a default and, for the numbers, an inclusive allowed range. The
 * constructor assigns the same defaults as the Default attributes and creates the nested HTTP
 * request and ten code models, which CopyData then relies on. CopyData pushes every scalar setting
 * into other switches and hands the nested models to their own CopyData. sync_switch_id builds, on
 * first read, the list of switch choices without this switch's own entry.
 */
using System.Collections.Generic;

using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

using HeliosLibrary.Attributes;
using BridaRex.Notification;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class SwitchesSwitchModel : BaseTerminalSettingsModel
    {
        #region INI settings

        /// <summary>
        /// Uses the same section, key and index as SwitchOnProfile below. The constructor does not
        /// assign it and CopyData does not copy it.
        /// </summary>
        [INIDescriptor("lock%", "global_profile", 8)]
        [Notify]
        public TimeProfileModel SwitchOnProfileRef { get; set; }

        /// <summary>
        /// Has no INI descriptor. sync_switch_id uses it to find and drop this switch's own entry.
        /// </summary>
        public int SwitchID { get; set; }

        /// <summary>
        /// Cache for sync_switch_id. It stays null until the property is first read.
        /// </summary>
        [XmlIgnore]
        private ObservableCollection<LocalizableEnumModel> _sync_switch_id = null;
        [XmlIgnore]
        public ObservableCollection<LocalizableEnumModel> sync_switch_id
        {
            get
            {
                // The list is built only once. A later change to SwitchID does not rebuild it, so
                // SwitchID should be set before the first read.
                if (_sync_switch_id == null)
                {
                    _sync_switch_id = new ObservableCollection<LocalizableEnumModel>();
                    foreach (LocalizableEnumModel item in Enums.switch_id)
                    {
                        // For example, with SwitchID 2 the entry whose ResourceName is
                        // "SWITCH_ID_2" is skipped and every other entry is kept.
                        if (item.ResourceName != "SWITCH_ID_" + SwitchID)
                        {
                            // Each kept entry is added as a new object with the same ResourceName,
                            // Value and Text, not as the shared item from Enums.switch_id.
                            _sync_switch_id.Add(new LocalizableEnumModel()
                            {
                                ResourceName = item.ResourceName,
                                Value = item.Value,
                                Text = item.Text
                            });
                        }
                    }
                }
                return _sync_switch_id;
            }
        }

        [INIDescriptor("lock%", "enable", 0)]
        [Default(false)]
        [Notify]
        public bool Enabled { get; set; }

        /// <summary>
        /// Only 0, 1 and 2 pass validation.
        /// </summary>
        [INIDescriptor("lock%", "mode", 1)]
        [Default(0)]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 2, RangeBoundaryType.Inclusive)]
        [Notify]
        public int Mode { get; set; }

        [INIDescriptor("lock%", "time", 2)]
        [Default(5)]
        [RangeValidator(1, RangeBoundaryType.Inclusive, 120, RangeBoundaryType.Inclusive)]
        [Notify]
        public int SwitchOnDuration { get; set; }

        /// <summary>
        /// The range starts at -1, which is also the default. Valid values are -1 through 19.
        /// </summary>
        [INIDescriptor("lock%", "global_profile", 8)]
        [Default(-1)]
        [RangeValidator(-1, RangeBoundaryType.Inclusive, 19, RangeBoundaryType.Inclusive)]
        [Notify]
        public int SwitchOnProfile { get; set; }

        [INIDescriptor("lock%", "call_activation", 3)]
        [Default(0)]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 3, RangeBoundaryType.Inclusive)]
        [Notify]
        public int CallActivation { get; set; }

        [INIDescriptor("lock%", "quick_dial_button", 4)]
        [Default(0)]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 54, RangeBoundaryType.Inclusive)]
        [Notify]
        public int QuickDialButton { get; set; }

        /// <summary>
        /// Like SyncSwitch, this allows -1, which is the default.
        /// </summary>
        [INIDescriptor("lock%", "output_relay", 5)]
        [Default(-1)]
        [RangeValidator(-1, RangeBoundaryType.Inclusive, 3, RangeBoundaryType.Inclusive)]
        [Notify]
        public int OutputRelay { get; set; }

        [INIDescriptor("lock%", "sync", 39)]
        [Default(-1)]
        [RangeValidator(-1, RangeBoundaryType.Inclusive, 3, RangeBoundaryType.Inclusive)]
        [Notify]
        public int SyncSwitch { get; set; }

        [INIDescriptor("lock%", "delay", 40)]
        [Default(0)]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 120, RangeBoundaryType.Inclusive)]
        [Notify]
        public int SyncDelay { get; set; }

        /// <summary>
        /// Values 0 to 3 are allowed, and the default is 2.
        /// </summary>
        [INIDescriptor("lock%", "sound", 41)]
        [Default(2)]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 3, RangeBoundaryType.Inclusive)]
        [Notify]
        public int SoundType { get; set; }

        [INIDescriptor("lock%", "display_info", 42)]
        [Default(1)]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 1, RangeBoundaryType.Inclusive)]
        [Notify]
        public int DisplayInfo { get; set; }

        [INIDescriptor("lock%", "on_off_mode", 43)]
        [Default(0)]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 1, RangeBoundaryType.Inclusive)]
        [Notify]
        public int CodeMode { get; set; }

        [Notify]
        public SwitchesSwitchHttpRequestModel HttpRequest { get; set; }

        [Notify]
        public SwitchesSwitchCodeModel Code0 { get; set; }

        [Notify]
        public SwitchesSwitchCodeModel Code1 { get; set; }

        [Notify]
        public SwitchesSwitchCodeModel Code2 { get; set; }

        [Notify]
        public SwitchesSwitchCodeModel Code3 { get; set; }

        [Notify]
        public SwitchesSwitchCodeModel Code4 { get; set; }

        [Notify]
        public SwitchesSwitchCodeModel Code5 { get; set; }

        [Notify]
        public SwitchesSwitchCodeModel Code6 { get; set; }

        [Notify]
        public SwitchesSwitchCodeModel Code7 { get; set; }

        [Notify]
        public SwitchesSwitchCodeModel Code8 { get; set; }

        [Notify]
        public SwitchesSwitchCodeModel Code9 { get; set; }

        #endregion

        #region Method

        /// <summary>
        /// Copies this switch's settings into each target in list order. A null list throws when
        /// the loop starts.
        /// </summary>
        public void CopyData(List<SwitchesSwitchModel> targets)
        {
            foreach (SwitchesSwitchModel target in targets)
            {
                CopyData(target);
            }
        }

        /// <summary>
        /// Copies every INI-mapped scalar except SwitchOnProfileRef, but not SwitchID, so each
        /// target keeps its own identity. Every nested model on both this instance and the target
        /// must be non-null, or the calls below throw.
        /// </summary>
        public void CopyData(SwitchesSwitchModel target)
        {
            target.Enabled = Enabled;
            target.Mode = Mode;
            target.SwitchOnDuration = SwitchOnDuration;
            target.SwitchOnProfile = SwitchOnProfile;
            target.CallActivation = CallActivation;
            target.QuickDialButton = QuickDialButton;
            target.OutputRelay = OutputRelay;
            target.SyncSwitch = SyncSwitch;
            target.SyncDelay = SyncDelay;
            target.SoundType = SoundType;
            target.DisplayInfo = DisplayInfo;
            target.CodeMode = CodeMode;
            // The nested models are not replaced. Each one writes its own values into the target's
            // matching instance, so the target keeps its own objects.
            HttpRequest.CopyData(target.HttpRequest);
            Code0.CopyData(target.Code0);
            Code1.CopyData(target.Code1);
            Code2.CopyData(target.Code2);
            Code3.CopyData(target.Code3);
            Code4.CopyData(target.Code4);
            Code5.CopyData(target.Code5);
            Code6.CopyData(target.Code6);
            Code7.CopyData(target.Code7);
            Code8.CopyData(target.Code8);
            Code9.CopyData(target.Code9);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The values below match each property's Default attribute, for example SwitchOnDuration 5
        /// and SoundType 2.
        /// </summary>
        public SwitchesSwitchModel()
        {
            Enabled = false;
            Mode = 0;
            SwitchOnDuration = 5;
            SwitchOnProfile = -1;
            CallActivation = 0;
            QuickDialButton = 0;
            OutputRelay = -1;
            SyncSwitch = -1;
            SyncDelay = 0;
            SoundType = 2;
            DisplayInfo = 1;
            CodeMode = 0;
            // Each child gets the Terminal value that this instance holds at construction time. If
            // Terminal is assigned later, the children are not updated by this code.
            HttpRequest = new SwitchesSwitchHttpRequestModel() { Terminal = this.Terminal };
            Code0 = new SwitchesSwitchCodeModel() { Terminal = this.Terminal };
            Code1 = new SwitchesSwitchCodeModel() { Terminal = this.Terminal };
            Code2 = new SwitchesSwitchCodeModel() { Terminal = this.Terminal };
            Code3 = new SwitchesSwitchCodeModel() { Terminal = this.Terminal };
            Code4 = new SwitchesSwitchCodeModel() { Terminal = this.Terminal };
            Code5 = new SwitchesSwitchCodeModel() { Terminal = this.Terminal };
            Code6 = new SwitchesSwitchCodeModel() { Terminal = this.Terminal };
            Code7 = new SwitchesSwitchCodeModel() { Terminal = this.Terminal };
            Code8 = new SwitchesSwitchCodeModel() { Terminal = this.Terminal };
            Code9 = new SwitchesSwitchCodeModel() { Terminal = this.Terminal };
        }

        #endregion
    }
}
