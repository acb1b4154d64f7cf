/*
 * Holds time settings (local time, UTC time and up time) shared by a group of StateTimeModel
 * targets. MergeValues reduces each setting to the value common to all targets, or to null when
 * any target differs. A non-null value set later is written into every target, and CopyData copies
 * set values to targets given explicitly. LocalTime and UpTime are strings that must convert to
 * UInt32 when set.
 */
using System;
using System.Collections.Generic;
using BridaRex.Notification;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HeliosLibrary.Models.TerminalSettings
{
	public class BulkStateTimeModel : BaseTerminalSettingsModel
	{
		private List<StateTimeModel> _Targets =
			new List<StateTimeModel>();

		#region LocalTime

		private string _LocalTime;
		[Notify]
		[IgnoreNulls]
		[TypeConversionValidator(typeof(UInt32))]
		public string LocalTime
		{
			get { return _LocalTime; }
			set
			{
				_LocalTime = value;
				// Null marks a value that differs among targets, so targets keep their own
				// LocalTime.
				if (value != null)
				{
					foreach (var target in _Targets)
					{
						target.LocalTime = value;
					}
				}
			}
		}
		#endregion
		#region UtcTime

		private UInt32? _UtcTime;
		[Notify]
		[IgnoreNulls]
		[RangeValidator(0, RangeBoundaryType.Inclusive, UInt32.MaxValue, RangeBoundaryType.Inclusive)]
		public UInt32? UtcTime
		{
			get { return _UtcTime; }
			set
			{
				_UtcTime = value;
				if (value.HasValue)
				{
					foreach (var target in _Targets)
					{
						target.UtcTime = value.Value;
					}
				}
			}
		}
		#endregion

		#region UpTime

		private string _UpTime;
		[Notify]
		[TypeConversionValidator(typeof(UInt32))]
		[IgnoreNulls]
		public string UpTime
		{
			get { return _UpTime; }
			set
			{
				_UpTime = value;
				if (value != null)
				{
					foreach (var target in _Targets)
					{
						target.UpTime = value;
					}
				}
			}
		}
		#endregion

		#region Get/Set/Read/Write, etc

		public void CopyData(IEnumerable<StateTimeModel> targets)
		{
			foreach (var target in targets)
			{
				CopyData(target);
			}
		}

		public void CopyData(StateTimeModel target)
		{
			// Null values are skipped, so a mixed setting never clears a target's own value.
			if (LocalTime != null)
			{
				target.LocalTime = LocalTime;
			}
			if (UtcTime.HasValue)
			{
				target.UtcTime = UtcTime.Value;
			}
			if (UpTime != null)
			{
				target.UpTime = UpTime;
			}
		}

		public void Import(StateTimeModel import)
		{
			Import(new List<StateTimeModel> { import });
		}

		public void Import(List<StateTimeModel> import)
		{
			if (import == null || import.Count == 0)
			{
				return;
			}

			// The new targets join the current list before the whole list is merged again.
			_Targets.AddRange(import);
			MergeValues(_Targets);
		}

		public void MergeValues(List<StateTimeModel> collection)
		{
			if (collection == null || collection.Count == 0)
			{
				return;
			}

			// The caller's list becomes the live target list, so later changes to either are seen
			// by both.
			_Targets = collection;

			string localTime = collection[0].LocalTime;
			for (int i = 1; i < collection.Count; i++)
			{
				if (localTime != collection[i].LocalTime)
				{
					localTime = null;
					break;
				}
			}
			LocalTime = localTime;

			UInt32? utcTime = collection[0].UtcTime;
			// UtcTime values 100, 100 and 200 merge to null; 100, 100 and 100 merge to 100.
			for (int i = 1; i < collection.Count; i++)
			{
				if (utcTime != collection[i].UtcTime)
				{
					utcTime = null;
					break;
				}
			}
			UtcTime = utcTime;

			string upTime = collection[0].UpTime;
			for (int i = 1; i < collection.Count; i++)
			{
				if (upTime != collection[i].UpTime)
				{
					upTime = null;
					break;
				}
			}
			UpTime = upTime;
		}

		public void Remove(StateTimeModel instance)
		{
			// Removal does not re-merge, so a setting can stay null after the differing target is
			// gone.
			_Targets.Remove(instance);
		}

		#endregion
	}
}
