/*
 * Holds one terminal's keyboard and dialing settings as eleven properties. Each property is tagged
 * with an INIDescriptor in the "opt" group, a declared default and, for the numeric ones, an
 * inclusive range validator. The constructor assigns the same values the Default attributes
 * declare. CopyData writes every property of this instance onto another model, and its list
 * overload repeats that for each target.
 */
using BridaRex.Notification;
using HeliosLibrary.Attributes;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Collections.Generic;

namespace HeliosLibrary.Models.TerminalSettings
{
    /// <summary>
    /// Model responsible for UI Keyboard settings
    /// </summary>
    public class KeyboardModel : BaseTerminalSettingsModel
    {
        /// <summary>
        /// gets or sets value in range 3 - 15 seconds
        /// </summary>
        [INIDescriptor("opt", "keypress_tmo", 3)]
		[RangeValidator(3, RangeBoundaryType.Inclusive, 15, RangeBoundaryType.Inclusive)]
		[Default(4)]
		public int KeypressTimeout { get; set; }

        [INIDescriptor("opt", "hangup_by_hatch", 4)]
		[Default(false)]
		public bool HangupByHatch { get; set; }

        /// <summary>
        /// Only values 0 to 3 pass the validator; the auto-property setter itself accepts any int.
        /// </summary>
        [INIDescriptor("opt", "same_btn_press_func", 5)]
		[RangeValidator(0, RangeBoundaryType.Inclusive, 3, RangeBoundaryType.Inclusive)]
		[Default(1)]
		public int RepPressFunction { get; set; }

        [INIDescriptor("opt", "quickdial_by_numbers", 6)]
		[Default(false)]
		public bool QuickDialByKeypad { get; set; }

        [INIDescriptor("opt", "abcdef_dial", 7)]
		[Default(false)]
		public bool FloorAppDial { get; set; }

        [INIDescriptor("opt", "out_call_enable", 14)]
		[Default(false)]
		public bool TelephoneMode { get; set; }

        /// <summary>
        /// The default of 20 sits on the upper bound, so 1 to 20 digits are accepted.
        /// </summary>
        [INIDescriptor("opt", "max_dial_digits", 16)]
        [RangeValidator(1, RangeBoundaryType.Inclusive, 20, RangeBoundaryType.Inclusive)]
        [Default(20)]
        public int MaxDialDigits { get; set; }

        [INIDescriptor("opt", "check_dialed_number", 15)]
		[Default(false)]
		public bool CheckDialedNumber { get; set; }

        [INIDescriptor("opt", "legacy_lock_code", 17)]
		[Default(false)]
		public bool LegacySwitchCode { get; set; }

        [INIDescriptor("opt", "fact_reset_enable", 10)]
		[Default(true)]
		public bool FactoryResetEnabled { get; set; }

        [INIDescriptor("opt", "backlight", 9)]
		[RangeValidator(0, RangeBoundaryType.Inclusive, 100, RangeBoundaryType.Inclusive)]
		[Default(100)]
		public int BacklightLevel { get; set; }

		/// <summary>
		/// since we don't know how many terminals user has, let's create list of required models
		/// </summary>
		/// <param name="targets"></param>
		public void CopyData(List<KeyboardModel> targets)
		{
			// An empty list copies nothing; a null list or a null entry throws
			// NullReferenceException.
			foreach (var model in targets)
				CopyData(model);
		}

		/// <summary>
		/// Copy data to the target object
		/// </summary>
		/// <param name="target"></param>
		public void CopyData(KeyboardModel target)
		{
			// Overwrites all eleven settings on the target; a property added to the class but not
			// here would keep the target's old value.
			target.KeypressTimeout = this.KeypressTimeout;
			target.HangupByHatch = this.HangupByHatch;
			target.RepPressFunction = this.RepPressFunction;
			target.QuickDialByKeypad = this.QuickDialByKeypad;
			target.FloorAppDial = this.FloorAppDial;
			target.TelephoneMode = this.TelephoneMode;
			target.MaxDialDigits = this.MaxDialDigits;
			target.CheckDialedNumber = this.CheckDialedNumber;
			target.LegacySwitchCode = this.LegacySwitchCode;
			target.FactoryResetEnabled = this.FactoryResetEnabled;
			target.BacklightLevel = this.BacklightLevel;
		}

		/// <summary>
		/// These values match the Default attributes one for one, so change both together.
		/// </summary>
		public KeyboardModel()
		{
			KeypressTimeout = 4;
			HangupByHatch = false;
			RepPressFunction = 1;
			QuickDialByKeypad = false;
			FloorAppDial = false;
			TelephoneMode = false;
			MaxDialDigits = 20;
			CheckDialedNumber = false;
			LegacySwitchCode = false;
			FactoryResetEnabled = true;
			BacklightLevel = 100;
		}
	}
}
