/*
 * Holds one editable set of camera settings that stands for a group of CameraModel instances. Each
 * nullable property is null when the group disagrees on that setting and holds the shared value
 * when it agrees. Import adds cameras to the internal target list and then calls MergeValues,
 * which recomputes every property from that list. Setting a property to a non-null value writes it
 * straight through to every target, while assigning null leaves the targets untouched. CopyData
 * pushes only the non-null properties to cameras passed in by the caller, apart from the internal
 * list.
 */
using System;
using System.Collections.Generic;
using HeliosLibrary.Models;
using HeliosLibrary.Attributes;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using BridaRex.Notification;

namespace HeliosLibrary.Models.TerminalSettings
{
	public partial class BulkCameraModel : BaseTerminalSettingsModel
	{
		/// <summary>
		/// Cameras that this bulk model edits. MergeValues swaps this for the list it is given, so
		/// the caller and this model then share one list.
		/// </summary>
		private System.Collections.Generic.List<HeliosLibrary.Models.TerminalSettings.CameraModel> _Targets = new System.Collections.Generic.List<global::HeliosLibrary.Models.TerminalSettings.CameraModel>();

		public BulkCameraModel()
		{

		}

		#region Targets

		/// <summary>
		/// Null means the targets hold different brightness values. The range check covers 0 to 11
		/// inclusive, and IgnoreNulls skips it for null.
		/// </summary>
		private System.Nullable<int> _Brightness;
		[Notify]
		[RangeValidator(0, RangeBoundaryType.Inclusive, 11, RangeBoundaryType.Inclusive)]
		[Microsoft.Practices.EnterpriseLibrary.Validation.Validators.IgnoreNulls()]
		public System.Nullable<int> Brightness
		{
			get
			{
				return _Brightness;
			}
			set
			{
				_Brightness = value;
				// Null is the "mixed" marker, so it is stored here but never written to the
				// targets. A value such as 7 overwrites Brightness on every current target right
				// away. The setter itself does no range check.
				if (value.HasValue)
				{
					foreach (CameraModel target in _Targets)
					{
						target.Brightness = value.Value;
					}
				}
			}
		}

		private System.Nullable<int> _ColorSaturation;
		[Notify]
		[Microsoft.Practices.EnterpriseLibrary.Validation.Validators.IgnoreNulls()]
		[RangeValidator(0, RangeBoundaryType.Inclusive, 6, RangeBoundaryType.Inclusive)]
		public System.Nullable<int> ColorSaturation
		{
			get
			{
				return _ColorSaturation;
			}
			set
			{
				_ColorSaturation = value;
				if (value.HasValue)
				{
					foreach (CameraModel target in _Targets)
					{
						target.ColorSaturation = value.Value;
					}
				}
			}
		}

		private System.Nullable<bool> _HorizontalFlip;
		[Notify]
		public System.Nullable<bool> HorizontalFlip
		{
			get
			{
				return _HorizontalFlip;
			}
			set
			{
				_HorizontalFlip = value;
				if (value.HasValue)
				{
					foreach (CameraModel target in _Targets)
					{
						target.HorizontalFlip = value.Value;
					}
				}
			}
		}

		private System.Nullable<bool> _AutoFramerate;
		[Notify]
		public System.Nullable<bool> AutoFramerate
		{
			get
			{
				return _AutoFramerate;
			}
			set
			{
				_AutoFramerate = value;
				if (value.HasValue)
				{
					foreach (CameraModel target in _Targets)
					{
						target.AutoFramerate = value.Value;
					}
				}
			}
		}

		private System.Nullable<int> _FlickerControl;
		[Notify]
		[RangeValidator(0, RangeBoundaryType.Inclusive, 2, RangeBoundaryType.Inclusive)]
		[Microsoft.Practices.EnterpriseLibrary.Validation.Validators.IgnoreNulls()]
		public System.Nullable<int> FlickerControl
		{
			get
			{
				return _FlickerControl;
			}
			set
			{
				_FlickerControl = value;
				if (value.HasValue)
				{
					foreach (CameraModel target in _Targets)
					{
						target.FlickerControl = value.Value;
					}
				}
			}
		}

		#endregion

		#region BatchCopy

		/// <summary>
		/// Copies any non-null fields to the target instances
		/// </summary>
		/// <param name="targets"></param>
		public void CopyData(IEnumerable<CameraModel> targets)
		{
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
			// Each setting is copied only when it has a value, so settings that are mixed across
			// the group keep each target's own value.
			if (Brightness.HasValue)
			{
				target.Brightness = Brightness.Value;
			}
			if (ColorSaturation.HasValue)
			{
				target.ColorSaturation = ColorSaturation.Value;
			}
			if (HorizontalFlip.HasValue)
			{
				target.HorizontalFlip = HorizontalFlip.Value;
			}
			if (AutoFramerate.HasValue)
			{
				target.AutoFramerate = AutoFramerate.Value;
			}
			if (FlickerControl.HasValue)
			{
				target.FlickerControl = FlickerControl.Value;
			}
		}

		#endregion

		#region Import

		public void Import(CameraModel import)
		{
			// Wraps the single camera in a list so both overloads run through the same merge path.
			Import(new List<CameraModel>() { import });
		}


		public void Import(List<CameraModel> import)
		{
			// A null or empty list returns early, leaving the targets and the merged values
			// unchanged.
			if (import == null || import.Count == 0)
			{
				return;
			}

			// New cameras are appended to the existing targets and then the whole list is merged
			// again. A setting that was uniform therefore becomes null if the new camera differs
			// from it.
			_Targets.AddRange(import);
			MergeValues(_Targets);
		}
		#endregion

		#region MergeValues

		public void MergeValues(List<CameraModel> collection)
		{
			if (collection == null || collection.Count == 0)
			{
				return;
			}
			// The targets are assigned before any property is set, so the setters below write back
			// to exactly this collection.
			_Targets = collection;

			// The first camera's value is the candidate and is cleared on the first mismatch. For
			// example, brightness values 5, 5 and 7 keep 5 at index 1, and at index 2 the 7
			// differs, so the result is null and the loop stops. A single camera always yields its
			// own values.
			int? Brightness_temp = collection[0].Brightness;
			for (int i = 1; i < collection.Count; i++)
			{
				if (Brightness_temp != collection[i].Brightness)
				{
					Brightness_temp = null;
					break;
				}
			}
			// Going through the property rather than the field means a uniform value is written
			// back to every target, which leaves each one unchanged.
			Brightness = Brightness_temp;

			int? ColorSaturation_temp = collection[0].ColorSaturation;
			for (int i = 1; i < collection.Count; i++)
			{
				if (ColorSaturation_temp != collection[i].ColorSaturation)
				{
					ColorSaturation_temp = null;
					break;
				}
			}
			ColorSaturation = ColorSaturation_temp;

			bool? HorizontalFlip_temp = collection[0].HorizontalFlip;
			for (int i = 1; i < collection.Count; i++)
			{
				if (HorizontalFlip_temp != collection[i].HorizontalFlip)
				{
					HorizontalFlip_temp = null;
					break;
				}
			}
			HorizontalFlip = HorizontalFlip_temp;

			bool? AutoFramerate_temp = collection[0].AutoFramerate;
			for (int i = 1; i < collection.Count; i++)
			{
				if (AutoFramerate_temp != collection[i].AutoFramerate)
				{
					AutoFramerate_temp = null;
					break;
				}
			}
			AutoFramerate = AutoFramerate_temp;

			int? FlickerControl_temp = collection[0].FlickerControl;
			for (int i = 1; i < collection.Count; i++)
			{
				if (FlickerControl_temp != collection[i].FlickerControl)
				{
					FlickerControl_temp = null;
					break;
				}
			}
			FlickerControl = FlickerControl_temp;

		}
		#endregion

		#region Remove
		public void Remove(CameraModel instance)
		{
			// Only takes the camera off the list. The merged properties are not recomputed, so
			// they still reflect the camera that was removed.
			_Targets.Remove(instance);
		}
		#endregion

	}
}
