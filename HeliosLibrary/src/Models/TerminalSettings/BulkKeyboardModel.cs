/*
 * Presents one editable set of keyboard settings that stands for many KeyboardModel instances at
 * once. Import or MergeValues fills the target list and works out each nullable property: it keeps
 * the value when every target agrees and becomes null when they differ. Setting a property
 * afterwards writes a non-null value through to every current target, while null leaves them
 * untouched, so null means "mixed, leave as is". CopyData applies the same non-null values to
 * keyboards outside the target list without adding them to it.
 */
using BridaRex.Notification;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class BulkKeyboardModel : BaseTerminalSettingsModel
    {
        #region Properties

        /// <summary>
        /// Keyboards that the setters write through to; it starts empty, so setters called before
        /// any import only store the value. MergeValues may replace it with the caller's own list
        /// object, so later Import or Remove calls change that list too.
        /// </summary>
        private List<KeyboardModel> _Targets = new List<KeyboardModel>();

        /// <summary>
        /// Backing fields for the bulk values; null here means the targets disagree or nothing was
        /// set, and the matching setter then leaves the targets alone.
        /// </summary>
        private int? _KeypressTimeout;
        private bool? _HangupByHatch;
        private int? _RepPressFunction;
        private bool? _QuickDialByKeypad;
        private bool? _FloorAppDial;
        private bool? _TelephoneMode;
        private int? _MaxDialDigits;
        private bool? _CheckDialedNumber;
        private bool? _LegacySwitchCode;
        private bool? _FactoryResetEnabled;
        private int? _BacklightLevel;

        /// <summary>
        /// Accepts 3 to 15 inclusive, and IgnoreNulls lets a mixed (null) value pass. The range is
        /// checked only when validation runs over this object; the setter itself stores and pushes
        /// any value.
        /// </summary>
        [RangeValidator(3, RangeBoundaryType.Inclusive, 15, RangeBoundaryType.Inclusive)]
        [IgnoreNulls]
        [Notify]
        public int? KeypressTimeout
        {
            get { return _KeypressTimeout; }
            // Stores the value first, so the getter reports it even when there are no targets to
            // push it to.
            set
            {
                _KeypressTimeout = value;
                // Example: with three targets at 5, 5 and 7, setting 10 writes 10 to all three,
                // while setting null leaves them at 5, 5 and 7.
                if (value.HasValue)
                {
                    foreach (var keyboard in _Targets)
                        keyboard.KeypressTimeout = value.Value;
                }
            }
        }

        /// <summary>
        /// The bool settings carry no validator; null is the mixed state, and true or false is
        /// pushed to every target.
        /// </summary>
        [Notify]
        public bool? HangupByHatch
        {
            get { return _HangupByHatch; }
            set
            {
                _HangupByHatch = value;
                if (value.HasValue)
                {
                    foreach (var keyboard in _Targets)
                        keyboard.HangupByHatch = value.Value;
                }
            }
        }

        /// <summary>
        /// Accepts 0 to 3 inclusive; as with the other ranged settings, null skips the check.
        /// </summary>
        [RangeValidator(0, RangeBoundaryType.Inclusive, 3, RangeBoundaryType.Inclusive)]
        [IgnoreNulls]
        [Notify]
        public int? RepPressFunction
        {
            get { return _RepPressFunction; }
            set
            {
                _RepPressFunction = value;
                if (value.HasValue)
                {
                    foreach (var keyboard in _Targets)
                        keyboard.RepPressFunction = value.Value;
                }
            }
        }

        [Notify]
        public bool? QuickDialByKeypad
        {
            get { return _QuickDialByKeypad; }
            set
            {
                _QuickDialByKeypad = value;
                if (value.HasValue)
                {
                    foreach (var keyboard in _Targets)
                        keyboard.QuickDialByKeypad = value.Value;
                }
            }
        }

        [Notify]
        public bool? FloorAppDial
        {
            get { return _FloorAppDial; }
            set
            {
                _FloorAppDial = value;
                if (value.HasValue)
                {
                    foreach (var keyboard in _Targets)
                        keyboard.FloorAppDial = value.Value;
                }
            }
        }

        [Notify]
        public bool? TelephoneMode
        {
            get { return _TelephoneMode; }
            set
            {
                _TelephoneMode = value;
                if (value.HasValue)
                {
                    foreach (var keyboard in _Targets)
                        keyboard.TelephoneMode = value.Value;
                }
            }
        }

        /// <summary>
        /// Accepts 1 to 20 inclusive; null skips the check.
        /// </summary>
        [RangeValidator(1, RangeBoundaryType.Inclusive, 20, RangeBoundaryType.Inclusive)]
        [IgnoreNulls]
        [Notify]
        public int? MaxDialDigits
        {
            get { return _MaxDialDigits; }
            set
            {
                _MaxDialDigits = value;
                if (value.HasValue)
                {
                    foreach (var keyboard in _Targets)
                        keyboard.MaxDialDigits = value.Value;
                }
            }
        }

        [Notify]
        public bool? CheckDialedNumber
        {
            get { return _CheckDialedNumber; }
            set
            {
                _CheckDialedNumber = value;
                if (value.HasValue)
                {
                    foreach (var keyboard in _Targets)
                        keyboard.CheckDialedNumber = value.Value;
                }
            }
        }

        [Notify]
        public bool? LegacySwitchCode
        {
            get { return _LegacySwitchCode; }
            set
            {
                _LegacySwitchCode = value;
                if (value.HasValue)
                {
                    foreach (var keyboard in _Targets)
                        keyboard.LegacySwitchCode = value.Value;
                }
            }
        }

        [Notify]
        public bool? FactoryResetEnabled
        {
            get { return _FactoryResetEnabled; }
            set
            {
                _FactoryResetEnabled = value;
                if (value.HasValue)
                {
                    foreach (var keyboard in _Targets)
                        keyboard.FactoryResetEnabled = value.Value;
                }
            }
        }

        /// <summary>
        /// Accepts 0 to 100 inclusive; null skips the check.
        /// </summary>
        [IgnoreNulls]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 100, RangeBoundaryType.Inclusive)]
        [Notify]
        public int? BacklightLevel
        {
            get { return _BacklightLevel; }
            set
            {
                _BacklightLevel = value;
                if (value.HasValue)
                {
                    foreach (var keyboard in _Targets)
                        keyboard.BacklightLevel = value.Value;
                }
            }
        }
        #endregion


        #region Methods

        /// <summary>
        /// Applies the non-null bulk values to each keyboard in turn through the single-target
        /// overload. These keyboards are not added to the targets, so later setter changes do not
        /// reach them.
        /// </summary>
        public void CopyData(IEnumerable<KeyboardModel> targets)
        {
            foreach (var keyboard in targets)
            {
                CopyData(keyboard);
            }           
        }

        /// <summary>
        /// Writes only the settings that have a value. Example: KeypressTimeout 8 and
        /// BacklightLevel null set the target's timeout to 8 and keep its own backlight level.
        /// </summary>
        public void CopyData(KeyboardModel target)
        {
            if (this.KeypressTimeout != null)
                target.KeypressTimeout = this.KeypressTimeout.Value;
            if (this.HangupByHatch != null)
                target.HangupByHatch = this.HangupByHatch.Value;
            if (this.RepPressFunction != null)
                target.RepPressFunction = this.RepPressFunction.Value;
            if (this.QuickDialByKeypad != null)
                target.QuickDialByKeypad = this.QuickDialByKeypad.Value;
            if (this.FloorAppDial != null)
                target.FloorAppDial = this.FloorAppDial.Value;
            if (this.TelephoneMode != null)
                target.TelephoneMode = this.TelephoneMode.Value;
            if (this.MaxDialDigits != null)
                target.MaxDialDigits = this.MaxDialDigits.Value;
            if (this.CheckDialedNumber != null)
                target.CheckDialedNumber = this.CheckDialedNumber.Value;
            if (this.LegacySwitchCode != null)
                target.LegacySwitchCode = this.LegacySwitchCode.Value;
            if (this.FactoryResetEnabled != null)
                target.FactoryResetEnabled = this.FactoryResetEnabled.Value;
            if (this.BacklightLevel != null)
                target.BacklightLevel = this.BacklightLevel.Value;
        }

        /// <summary>
        /// Wraps the single keyboard in a list so it goes through the same append-and-merge path.
        /// </summary>
        public void Import(KeyboardModel import)
        {
            Import(new List<KeyboardModel> { import });
        }

        /// <summary>
        /// Adds the keyboards to the existing targets and recomputes every merged value over the
        /// whole set. Importing one keyboard whose timeout differs therefore turns a shared timeout
        /// into null.
        /// </summary>
        public void Import(List<KeyboardModel> import)
        {
            // Null or empty input returns early and keeps the current targets and merged values.
            if (import == null || import.Count == 0) return;
            // Duplicates are not filtered, so a keyboard imported twice appears twice and receives
            // each pushed value twice.
            this._Targets.AddRange(import);
            // Passes its own list, so the assignment inside MergeValues keeps the same list
            // object.
            this.MergeValues(this._Targets);
        }

        /// <summary>
        /// Makes the collection the target list and recomputes each bulk setting from it. For every
        /// setting it takes the first keyboard's value, scans the rest and drops to null at the
        /// first mismatch.
        /// </summary>
        public void MergeValues(List<KeyboardModel> collection)
        {
            // A null or empty collection returns early and leaves the previous targets and values
            // in place.
            if (collection == null || collection.Count == 0) return;
            // Assigned before the property setters run, so each setter below writes an agreed
            // value back to exactly this collection. Every member already holds that value, so the
            // write-back leaves them as they were.
            this._Targets = collection;

            // merge values

            // Keypress Timeout
            int? keypressTimeout = collection[0].KeypressTimeout;
            // Starts at index 1 because index 0 supplies the starting value; with a single
            // keyboard the loop does not run, and its values become the bulk values.
            for (int i = 1; i < collection.Count; i++)
            {
                // Example: timeouts 5, 5 and 7 keep 5 at i = 1 and become null at i = 2. The break
                // ends the scan, since one mismatch is enough.
                if (keypressTimeout.Value != collection[i].KeypressTimeout)
                {
                    keypressTimeout = null;
                    break;
                }
            }
            // Assigning through the property rather than the field means a null result leaves the
            // targets untouched, while an agreed value is pushed to them.
            this.KeypressTimeout = keypressTimeout;

            // Hangup By Hatch
            bool? hangupHatch = collection[0].HangupByHatch;
            for (int i = 1; i < collection.Count; i++)
            {
                if (hangupHatch.Value != collection[i].HangupByHatch)
                {
                    hangupHatch = null;
                    break;
                }
            }
            this.HangupByHatch = hangupHatch;

            // Rep Press Function
            int? repPressFunction = collection[0].RepPressFunction;
            // Same first-value-then-scan pattern as the timeout block, here for the function
            // setting.
            for (int i = 1; i < collection.Count; i++)
            {
                if (repPressFunction.Value != collection[i].RepPressFunction)
                {
                    repPressFunction = null;
                    break;
                }
            }
            this.RepPressFunction = repPressFunction;

            // Quick Dial by Keypad
            bool? qdKeypad = collection[0].QuickDialByKeypad;
            // A bool setting becomes null as soon as one keyboard holds the other state, for
            // example true, true, false.
            for (int i = 1; i < collection.Count; i++)
            {
                if (qdKeypad.Value != collection[i].QuickDialByKeypad)
                {
                    qdKeypad = null;
                    break;
                }
            }
            this.QuickDialByKeypad = qdKeypad;

            // Floor App Dial
            bool? floorApp = collection[0].FloorAppDial;
            for (int i = 1; i < collection.Count; i++)
            {
                if (floorApp.Value != collection[i].FloorAppDial)
                {
                    floorApp = null;
                    break;
                }
            }
            this.FloorAppDial = floorApp;

            // Telephone Mode
            bool? telMode = collection[0].TelephoneMode;
            for (int i = 1; i < collection.Count; i++)
            {
                if (telMode.Value != collection[i].TelephoneMode)
                {
                    telMode = null;
                    break;
                }
            }
            this.TelephoneMode = telMode;

            // Maximum Digits to Check
            int? maxDigits = collection[0].MaxDialDigits;
            for (int i = 1; i < collection.Count; i++)
            {
                // The merged limit is null whenever any two keyboards differ, even when each one
                // lies within 1 to 20.
                if (maxDigits.Value != collection[i].MaxDialDigits)
                {
                    maxDigits = null;
                    break;
                }
            }
            this.MaxDialDigits = maxDigits;

            // Dialed Number Check Enable/Disable
            bool? checkDial = collection[0].CheckDialedNumber;
            for (int i = 1; i < collection.Count; i++)
            {
                if (checkDial.Value != collection[i].CheckDialedNumber)
                {
                    checkDial = null;
                    break;
                }
            }
            this.CheckDialedNumber = checkDial;

            // Switch Legacy Backup iButton Transaction Code support
            bool? switchLegacy = collection[0].LegacySwitchCode;
            for (int i = 1; i < collection.Count; i++)
            {
                if (switchLegacy.Value != collection[i].LegacySwitchCode)
                {
                    switchLegacy = null;
                    break;
                }
            }
            this.LegacySwitchCode = switchLegacy;

            // Factory Reset button flag
            bool? factoryReset = collection[0].FactoryResetEnabled;
            for (int i = 1; i < collection.Count; i++)
            {
                if (factoryReset.Value != collection[i].FactoryResetEnabled)
                {
                    factoryReset = null;
                    break;
                }
            }
            this.FactoryResetEnabled = factoryReset;

            // Keyboard Backlight
            int? backlight = collection[0].BacklightLevel;
            // Last of the eleven settings; once it is assigned, every bulk property reflects the
            // current targets.
            for (int i = 1; i < collection.Count; i++)
            {
                if (backlight.Value != collection[i].BacklightLevel)
                {
                    backlight = null;
                    break;
                }
            }
            this.BacklightLevel = backlight;
        }

        // remove instance from the target list
        public void Remove(KeyboardModel instance)
        {
            // Removes the first matching entry and does nothing if the keyboard is absent. Merged
            // values are not recomputed, so a setting shown as null may now agree across the
            // remaining targets until MergeValues or Import runs again.
            _Targets.Remove(instance);
        }
        #endregion
    }
}
