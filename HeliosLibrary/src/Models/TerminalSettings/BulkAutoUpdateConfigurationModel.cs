/*
 * Edits one set of auto-update settings across many AutoUpdateConfigurationModel targets at once.
 * Import or MergeValues fills the target list and reduces each setting to the value all targets
 * share, or to null when they differ, so null means mixed and left alone. Each setter pushes a
 * non-null value into every current target, and CopyData applies the same non-null values to
 * targets passed in.
 */
using BridaRex.Notification;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Collections.Generic;
using HeliosLibrary.Models.Validation;
using HeliosLibrary.Models.Validation.Validators;


namespace HeliosLibrary.Models.TerminalSettings
{
	public class BulkAutoUpdateConfigurationModel : BaseTerminalSettingsModel
	{
		private List<AutoUpdateConfigurationModel> _Targets =
			new List<AutoUpdateConfigurationModel>();

		#region Enabled

		private bool? _Enabled;
		[Notify]
		public bool? Enabled
		{
			get { return _Enabled; }
			set
			{
				_Enabled = value;
				// A null Enabled, which MergeValues produces when targets disagree, leaves each
				// target's own flag as it is.
				if (value.HasValue)
				{
					foreach (var target in _Targets)
					{
						target.Enabled = value.Value;
					}
				}
			}
		}

		#endregion

		#region FilenamePrefix
		/// <summary>Auto update filename prefix text.</summary>
		private string _FilenamePrefix;
		/// <summary>
		/// True only while FilenamePrefix holds a non-null value; CopyData reads it to decide
		/// whether to write the prefix.
		/// </summary>
		private bool _FilenamePrefixChanged;
		[Notify]
		[StringLengthValidator(0, 128)]
		[_db_validator_filename(Cardinality.AllowNull)]
		[IgnoreNulls]
		public string FilenamePrefix
		{
			get { return _FilenamePrefix; }
			set
			{
				_FilenamePrefix = value;
				_FilenamePrefixChanged = value != null;

				if (value != null)
				{
					foreach (var target in _Targets)
					{
						target.FilenamePrefix = value;
					}
				}
			}
		}
		#endregion
		#region Period

		private int? _Period;
		[Notify]
		[RangeValidator(0, RangeBoundaryType.Inclusive,
				 360, RangeBoundaryType.Inclusive)]
		[IgnoreNulls]
		public int? Period
		{
			get { return _Period; }
			set
			{
				_Period = value;
				if (value.HasValue)
				{
					foreach (var target in _Targets)
					{
						target.Period = value.Value;
					}
				}
			}
		}

		#endregion

		#region Get/Set/Read/Write, etc

		public void CopyData(IEnumerable<AutoUpdateConfigurationModel> targets)
		{
			foreach (var target in targets)
			{
                CopyData(target);
			}
		}

		public void CopyData(AutoUpdateConfigurationModel target)
		{
			if (Enabled.HasValue)
			{
				target.Enabled = Enabled.Value;
			}
			if (_FilenamePrefixChanged)
			{
				target.FilenamePrefix = FilenamePrefix;
			}
			if (Period.HasValue)
			{
				target.Period = Period.Value;
			}
		}

		public void Import(AutoUpdateConfigurationModel import)
		{
			Import(new List<AutoUpdateConfigurationModel> { import });
		}

		public void Import(List<AutoUpdateConfigurationModel> import)
		{
			if (import == null || import.Count == 0)
			{
				return;
			}

			// Appends rather than replaces, so the merged values then cover old and new targets
			// together.
			_Targets.AddRange(import);
			MergeValues(_Targets);
		}

		public void MergeValues(List<AutoUpdateConfigurationModel> collection)
		{
			if (collection == null || collection.Count == 0)
			{
				return;
			}

			// Keeps the caller's list itself, so later Import or Remove calls change that list
			// too.
			_Targets = collection;

			// Starts from the first target and becomes null at the first mismatch: Enabled values
			// true, true, false give null, and true, true, true give true.
			bool? enabled = collection[0].Enabled;
			for (int i = 1; i < collection.Count; i++)
			{
				if (enabled != collection[i].Enabled)
				{
					enabled = null;
					break;
				}
			}
			// The setter writes the common value back into every target, which changes nothing
			// because each already holds it.
			Enabled = enabled;

			string filenamePrefix = collection[0].FilenamePrefix;
			for (int i = 1; i < collection.Count; i++)
			{
				if (filenamePrefix != collection[i].FilenamePrefix)
				{
					filenamePrefix = null;
					break;
				}
			}
			FilenamePrefix = filenamePrefix;

			int? period = collection[0].Period;
			for (int i = 1; i < collection.Count; i++)
			{
				if (period != collection[i].Period)
				{
					period = null;
					break;
				}
			}
			Period = period;
		}

		/// <summary>
		/// Merged values are not recomputed here, so a setting shown as mixed can stay null after
		/// the differing target is removed.
		/// </summary>
		public void Remove(AutoUpdateConfigurationModel instance)
		{
			_Targets.Remove(instance);
		}

		#endregion
	}
}
