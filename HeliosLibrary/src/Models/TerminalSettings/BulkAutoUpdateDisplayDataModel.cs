/*
 * Applies auto-update display settings, an enabled flag and a filename prefix, to many
 * AutoUpdateDisplayDataModel targets at once. MergeValues sets each property to the value every
 * target shares, or to null when they differ. Any non-null value set afterwards is pushed into all
 * targets, and CopyData copies only the values that are set.
 */
using BridaRex.Notification;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Collections.Generic;
using HeliosLibrary.Models.Validation;
using HeliosLibrary.Models.Validation.Validators;

namespace HeliosLibrary.Models.TerminalSettings
{
	public class BulkAutoUpdateDisplayDataModel : BaseTerminalSettingsModel
	{
		private List<AutoUpdateDisplayDataModel> _Targets =
			new List<AutoUpdateDisplayDataModel>();

		#region Enabled

		private bool? _Enabled;
		[Notify]
		public bool? Enabled
		{
			get { return _Enabled; }
			set
			{
				_Enabled = value;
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
		/// Set only by the setter, so it tracks whether the prefix is non-null; CopyData skips the
		/// prefix when it is false.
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

				// A null prefix means targets disagree, so no target's prefix is overwritten.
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
		#region Get/Set/Read/Write, etc

		public void CopyData(IEnumerable<AutoUpdateDisplayDataModel> targets)
		{
			foreach (var target in targets)
			{
				CopyData(target);
			}
		}

		public void CopyData(AutoUpdateDisplayDataModel target)
		{
			if (Enabled.HasValue)
			{
				target.Enabled = Enabled.Value;
			}
			if (_FilenamePrefixChanged)
			{
				target.FilenamePrefix = FilenamePrefix;
			}
		}

		public void Import(AutoUpdateDisplayDataModel import)
		{
			Import(new List<AutoUpdateDisplayDataModel> { import });
		}

		public void Import(List<AutoUpdateDisplayDataModel> import)
		{
			if (import == null || import.Count == 0)
			{
				return;
			}

			// Import adds to the existing targets and re-merges over all of them.
			_Targets.AddRange(import);
			MergeValues(_Targets);
		}

		public void MergeValues(List<AutoUpdateDisplayDataModel> collection)
		{
			if (collection == null || collection.Count == 0)
			{
				return;
			}

			// MergeValues adopts the passed list as the live targets without copying it.
			_Targets = collection;

			bool? enabled = collection[0].Enabled;
			for (int i = 1; i < collection.Count; i++)
			{
				if (enabled != collection[i].Enabled)
				{
					enabled = null;
					break;
				}
			}
			Enabled = enabled;

			string filenamePrefix = collection[0].FilenamePrefix;
			// Prefixes "a", "a", "b" merge to null; "a", "a", "a" merge to "a".
			for (int i = 1; i < collection.Count; i++)
			{
				if (filenamePrefix != collection[i].FilenamePrefix)
				{
					filenamePrefix = null;
					break;
				}
			}
			FilenamePrefix = filenamePrefix;
		}

		public void Remove(AutoUpdateDisplayDataModel instance)
		{
			// Only drops the target; Enabled and FilenamePrefix keep their merged values.
			_Targets.Remove(instance);
		}

		#endregion
	}
}
