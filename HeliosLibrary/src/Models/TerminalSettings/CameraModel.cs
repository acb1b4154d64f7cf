/*
 * Holds the five camera settings for one terminal, each tagged with its INI section "camera", its
 * key and an index, a default value, and for the integer settings a validator range. CopyData
 * overwrites a target with all five values, and the constructor applies the same defaults that the
 * Default attributes declare.
 */
using System;
using System.Collections.Generic;
using HeliosLibrary.Models;
using HeliosLibrary.Attributes;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using BridaRex.Notification;


namespace HeliosLibrary.Models.TerminalSettings
{
	public partial class CameraModel : BaseTerminalSettingsModel
	{
		private Int32 _Brightness;

		private Int32 _ColorSaturation;

		private Boolean _HorizontalFlip;

		private Boolean _AutoFramerate;

		private Int32 _FlickerControl;

		#region Brightness
		/// <summary>
		/// The validator allows 0 to 11 inclusive, but the setter stores any integer, so
		/// out-of-range values are caught only when validation runs.
		/// </summary>
		[RangeValidator(0, RangeBoundaryType.Inclusive, 11, RangeBoundaryType.Inclusive)]
		[INIDescriptor("camera", "brightness", 0)]
		[Default(5)]
		public Int32 Brightness
		{
			get
			{
				return _Brightness;
			}
			set
			{
				_Brightness = value;
			}
		}
		#endregion

		#region ColorSaturation
		[Default(0)]
		[RangeValidator(0, RangeBoundaryType.Inclusive, 6, RangeBoundaryType.Inclusive)]
		[INIDescriptor("camera", "color_saturation", 1)]
		public Int32 ColorSaturation
		{
			get
			{
				return _ColorSaturation;
			}
			set
			{
				_ColorSaturation = value;
			}
		}
		#endregion

		#region HorizontalFlip
		[Default(false)]
		[INIDescriptor("camera", "horizontal_flip", 2)]
		public Boolean HorizontalFlip
		{
			get
			{
				return _HorizontalFlip;
			}
			set
			{
				_HorizontalFlip = value;
			}
		}
		#endregion

		#region AutoFramerate
		[INIDescriptor("camera", "auto_framerate", 3)]
		[Default(false)]
		public Boolean AutoFramerate
		{
			get
			{
				return _AutoFramerate;
			}
			set
			{
				_AutoFramerate = value;
			}
		}
		#endregion

		#region FlickerControl
		[Default(0)]
		[INIDescriptor("camera", "flicker_ctrl", 4)]
		[RangeValidator(0, RangeBoundaryType.Inclusive, 2, RangeBoundaryType.Inclusive)]
		public Int32 FlickerControl
		{
			get
			{
				return _FlickerControl;
			}
			set
			{
				_FlickerControl = value;
			}
		}
		#endregion

		public void CopyData(List<CameraModel> targets)
		{
			// A null list throws at the foreach. Each camera is overwritten through the
			// single-target overload.
			foreach (var target in targets)
			{
				CopyData(target);
			}
		}

		/// <summary>
		/// copies the data against a single target
		/// this is the workhorse of the BatchCopy. We may have different types of CopyData, so i broke it
		/// off into a method
		/// </summary>
		/// <param name="target"></param>
		public void CopyData(CameraModel target)
		{
			// Unlike the bulk model, this copies every setting unconditionally, because these
			// values are never null.
			target.Brightness = Brightness;
			target.ColorSaturation = ColorSaturation;
			target.HorizontalFlip = HorizontalFlip;
			target.AutoFramerate = AutoFramerate;
			target.FlickerControl = FlickerControl;
		}

		public CameraModel()
		{
			// These defaults match the Default attributes on the properties, so the two have to be
			// changed together to stay consistent.
			Brightness = 5;
			ColorSaturation = 0;
			HorizontalFlip = false;
			AutoFramerate = false;
			FlickerControl = 0;
		}
	}
}
