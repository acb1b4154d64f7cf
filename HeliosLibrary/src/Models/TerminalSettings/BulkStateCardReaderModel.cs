/*
 * Edits the ten card-reader log entries of several terminal models at once. Imported models are
 * kept in a target list. Merging collects each target's entry at one index and passes that list to
 * the matching bulk entry editor. Assigning a bulk entry, or calling CopyData, calls that editor's
 * CopyData with the entry at the same index on each target. Edits only reach terminals after
 * Import or MergeValues has filled the target list, because it starts empty.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using BridaRex.Notification;

namespace HeliosLibrary.Models.TerminalSettings
{
	public class BulkStateCardReaderModel:BaseTerminalSettingsModel
	{
		/// <summary>
		/// Terminal models that the bulk edits apply to, in import order. Duplicates are kept,
		/// because Import appends without checking. MergeValues replaces this reference with the
		/// list it is given, so the caller's list and this field become the same object.
		/// </summary>
		private List<StateCardReaderModel> _Targets = new List<StateCardReaderModel>();

		#region Log Entry #0

		/// <summary>
		/// Bulk editor for entry index 0. The constructor always sets it, and MergeValues uses it
		/// without a null check, so it must be non-null whenever targets are merged.
		/// </summary>
		private BulkStateCardReaderLogEntryModel _LogEntry0;

		[Notify]
		public BulkStateCardReaderLogEntryModel LogEntry0
		{
			get
			{
				return _LogEntry0;
			}
			set
			{
				// The field is written before the loop so that the getter used inside the loop
				// returns the new value.
				_LogEntry0 = value;
				// Assigning null clears the editor without touching any target.
				if (_LogEntry0 != null)
				{
					// Runs over every target already imported. During construction the list is
					// still empty, so nothing is copied then.
					foreach (StateCardReaderModel target in _Targets)
					{
						LogEntry0.CopyData(target.LogEntry0);
					}
				}
			}
		}

		#endregion

		#region Log Entry #1

		/// <summary>
		/// Entries 1 to 9 follow the same pattern as entry 0, and each is paired only with the
		/// target entry of the same index.
		/// </summary>
		private BulkStateCardReaderLogEntryModel _LogEntry1;

		[Notify]
		public BulkStateCardReaderLogEntryModel LogEntry1
		{
			get
			{
				return _LogEntry1;
			}
			set
			{
				_LogEntry1 = value;
				if (_LogEntry1 != null)
				{
					foreach (StateCardReaderModel target in _Targets)
					{
						LogEntry1.CopyData(target.LogEntry1);
					}
				}
			}
		}

		#endregion

		#region Log Entry #2

		private BulkStateCardReaderLogEntryModel _LogEntry2;

		[Notify]
		public BulkStateCardReaderLogEntryModel LogEntry2
		{
			get
			{
				return _LogEntry2;
			}
			set
			{
				_LogEntry2 = value;
				if (_LogEntry2 != null)
				{
					foreach (StateCardReaderModel target in _Targets)
					{
						LogEntry2.CopyData(target.LogEntry2);
					}
				}
			}
		}

		#endregion

		#region Log Entry #3

		private BulkStateCardReaderLogEntryModel _LogEntry3;

		[Notify]
		public BulkStateCardReaderLogEntryModel LogEntry3
		{
			get
			{
				return _LogEntry3;
			}
			set
			{
				_LogEntry3 = value;
				if (_LogEntry3 != null)
				{
					foreach (StateCardReaderModel target in _Targets)
					{
						LogEntry3.CopyData(target.LogEntry3);
					}
				}
			}
		}

		#endregion

		#region Log Entry #4

		private BulkStateCardReaderLogEntryModel _LogEntry4;

		[Notify]
		public BulkStateCardReaderLogEntryModel LogEntry4
		{
			get
			{
				return _LogEntry4;
			}
			set
			{
				_LogEntry4 = value;
				if (_LogEntry4 != null)
				{
					foreach (StateCardReaderModel target in _Targets)
					{
						LogEntry4.CopyData(target.LogEntry4);
					}
				}
			}
		}

		#endregion

		#region Log Entry #5

		private BulkStateCardReaderLogEntryModel _LogEntry5;

		[Notify]
		public BulkStateCardReaderLogEntryModel LogEntry5
		{
			get
			{
				return _LogEntry5;
			}
			set
			{
				_LogEntry5 = value;
				if (_LogEntry5 != null)
				{
					foreach (StateCardReaderModel target in _Targets)
					{
						LogEntry5.CopyData(target.LogEntry5);
					}
				}
			}
		}

		#endregion

		#region Log Entry #6

		private BulkStateCardReaderLogEntryModel _LogEntry6;

		[Notify]
		public BulkStateCardReaderLogEntryModel LogEntry6
		{
			get
			{
				return _LogEntry6;
			}
			set
			{
				_LogEntry6 = value;
				if (_LogEntry6 != null)
				{
					foreach (StateCardReaderModel target in _Targets)
					{
						LogEntry6.CopyData(target.LogEntry6);
					}
				}
			}
		}

		#endregion

		#region Log Entry #7

		private BulkStateCardReaderLogEntryModel _LogEntry7;

		[Notify]
		public BulkStateCardReaderLogEntryModel LogEntry7
		{
			get
			{
				return _LogEntry7;
			}
			set
			{
				_LogEntry7 = value;
				if (_LogEntry7 != null)
				{
					foreach (StateCardReaderModel target in _Targets)
					{
						LogEntry7.CopyData(target.LogEntry7);
					}
				}
			}
		}

		#endregion

		#region Log Entry #8

		private BulkStateCardReaderLogEntryModel _LogEntry8;

		[Notify]
		public BulkStateCardReaderLogEntryModel LogEntry8
		{
			get
			{
				return _LogEntry8;
			}
			set
			{
				_LogEntry8 = value;
				if (_LogEntry8 != null)
				{
					foreach (StateCardReaderModel target in _Targets)
					{
						LogEntry8.CopyData(target.LogEntry8);
					}
				}
			}
		}

		#endregion

		#region Log Entry #9

		private BulkStateCardReaderLogEntryModel _LogEntry9;

		[Notify]
		public BulkStateCardReaderLogEntryModel LogEntry9
		{
			get
			{
				return _LogEntry9;
			}
			set
			{
				_LogEntry9 = value;
				if (_LogEntry9 != null)
				{
					foreach (StateCardReaderModel target in _Targets)
					{
						LogEntry9.CopyData(target.LogEntry9);
					}
				}
			}
		}

		#endregion


		#region Copy Data

		/// <summary>
		/// Applies every bulk entry to each target in enumeration order. Unlike the setters, it
		/// works on the sequence passed in rather than on the imported targets.
		/// </summary>
		public void CopyData(IEnumerable<StateCardReaderModel> targets)
		{
			foreach (StateCardReaderModel target in targets)
			{
				CopyData(target);
			}
		}

		public void CopyData(StateCardReaderModel target)
		{
			// Each index is checked separately. A null bulk entry leaves that target entry
			// unchanged, while the other entries are still copied.
			if (LogEntry0 != null)
			{
				LogEntry0.CopyData(target.LogEntry0);
			}

			if (LogEntry1 != null)
			{
				LogEntry1.CopyData(target.LogEntry1);
			}

			if (LogEntry2 != null)
			{
				LogEntry2.CopyData(target.LogEntry2);
			}

			if (LogEntry3 != null)
			{
				LogEntry3.CopyData(target.LogEntry3);
			}

			if (LogEntry4 != null)
			{
				LogEntry4.CopyData(target.LogEntry4);
			}

			if (LogEntry5 != null)
			{
				LogEntry5.CopyData(target.LogEntry5);
			}

			if (LogEntry6 != null)
			{
				LogEntry6.CopyData(target.LogEntry6);
			}

			if (LogEntry7 != null)
			{
				LogEntry7.CopyData(target.LogEntry7);
			}

			if (LogEntry8 != null)
			{
				LogEntry8.CopyData(target.LogEntry8);
			}

			if (LogEntry9 != null)
			{
				LogEntry9.CopyData(target.LogEntry9);
			}
		}

		#endregion

		#region Import/Merge

		public void Import(StateCardReaderModel import)
		{
			// Wraps one model in a list. A null model still gives a one-item list, which passes
			// the count check below.
			Import(new List<StateCardReaderModel>() { import });
		}

		public void Import(List<StateCardReaderModel> import)
		{
			// Null or empty input returns before anything is added or merged.
			if (import == null || import.Count == 0) return;
			_Targets.AddRange(import);

			// The whole accumulated list is merged again, not just the new models: importing A and
			// then B merges [A] and then [A, B].
			MergeValues(_Targets);
		}

		public void MergeValues(List<StateCardReaderModel> collection)
		{
			// Empty input returns before _Targets is replaced. An empty list therefore never
			// clears the current targets or the editors' merged values.
			if (collection == null || collection.Count == 0) return;
			_Targets = collection;

			// Log Entry0
			{
				// Items are gathered in collection order, one per model. The bulk editor therefore
				// sees as many entries as there are targets, including any null entry a model
				// holds.
				List<StateCardReaderLogEntryModel> LogEntry0Collection = new List<StateCardReaderLogEntryModel>();
				foreach (StateCardReaderModel model in collection)
				{
					LogEntry0Collection.Add(model.LogEntry0);
				}

				// Passes the gathered entries to the bulk editor, which combines them into the
				// values it shows.
				LogEntry0.MergeValues(LogEntry0Collection);
			}
			// Log Entry1
			{
				List<StateCardReaderLogEntryModel> LogEntry1Collection = new List<StateCardReaderLogEntryModel>();
				foreach (StateCardReaderModel model in collection)
				{
					LogEntry1Collection.Add(model.LogEntry1);
				}

				LogEntry1.MergeValues(LogEntry1Collection);
			}
			// Log Entry2
			{
				List<StateCardReaderLogEntryModel> LogEntry2Collection = new List<StateCardReaderLogEntryModel>();
				foreach (StateCardReaderModel model in collection)
				{
					LogEntry2Collection.Add(model.LogEntry2);
				}

				LogEntry2.MergeValues(LogEntry2Collection);
			}
			// Log Entry3
			{
				List<StateCardReaderLogEntryModel> LogEntry3Collection = new List<StateCardReaderLogEntryModel>();
				foreach (StateCardReaderModel model in collection)
				{
					LogEntry3Collection.Add(model.LogEntry3);
				}

				LogEntry3.MergeValues(LogEntry3Collection);
			}
			// Log Entry4
			{
				List<StateCardReaderLogEntryModel> LogEntry4Collection = new List<StateCardReaderLogEntryModel>();
				foreach (StateCardReaderModel model in collection)
				{
					LogEntry4Collection.Add(model.LogEntry4);
				}

				LogEntry4.MergeValues(LogEntry4Collection);
			}
			// Log Entry5
			{
				List<StateCardReaderLogEntryModel> LogEntry5Collection = new List<StateCardReaderLogEntryModel>();
				foreach (StateCardReaderModel model in collection)
				{
					LogEntry5Collection.Add(model.LogEntry5);
				}

				LogEntry5.MergeValues(LogEntry5Collection);
			}
			// Log Entry6
			{
				List<StateCardReaderLogEntryModel> LogEntry6Collection = new List<StateCardReaderLogEntryModel>();
				foreach (StateCardReaderModel model in collection)
				{
					LogEntry6Collection.Add(model.LogEntry6);
				}

				LogEntry6.MergeValues(LogEntry6Collection);
			}
			// Log Entry7
			{
				List<StateCardReaderLogEntryModel> LogEntry7Collection = new List<StateCardReaderLogEntryModel>();
				foreach (StateCardReaderModel model in collection)
				{
					LogEntry7Collection.Add(model.LogEntry7);
				}

				LogEntry7.MergeValues(LogEntry7Collection);
			}
			// Log Entry8
			{
				List<StateCardReaderLogEntryModel> LogEntry8Collection = new List<StateCardReaderLogEntryModel>();
				foreach (StateCardReaderModel model in collection)
				{
					LogEntry8Collection.Add(model.LogEntry8);
				}

				LogEntry8.MergeValues(LogEntry8Collection);
			}
			// Log Entry9
			{
				List<StateCardReaderLogEntryModel> LogEntry9Collection = new List<StateCardReaderLogEntryModel>();
				foreach (StateCardReaderModel model in collection)
				{
					LogEntry9Collection.Add(model.LogEntry9);
				}

				// This is the last of ten identical blocks. Adding an entry index means adding a
				// field, a property, a CopyData branch, a block here and a constructor line.
				LogEntry9.MergeValues(LogEntry9Collection);
			}
		}

		#endregion

		public void Remove(StateCardReaderModel instance)
		{
			// Removes only the first matching terminal. The remaining targets are re-merged so the
			// shared values and entry editors reflect the current set.
			_Targets.Remove(instance);
			// If the instance is not in the list, nothing is removed, but the merge still runs.
			// When the last target is removed the list is empty, so MergeValues returns at once
			// and the editors keep the values from the previous merge.
			MergeValues(_Targets);
		}

		public BulkStateCardReaderModel()
		{
			// Terminal is read from the base class at construction time, and each editor receives
			// that value once. The target list is empty here, so these assignments copy nothing to
			// terminals.
			LogEntry0 = new BulkStateCardReaderLogEntryModel() { Terminal = Terminal };
			LogEntry1 = new BulkStateCardReaderLogEntryModel() { Terminal = Terminal };
			LogEntry2 = new BulkStateCardReaderLogEntryModel() { Terminal = Terminal };
			LogEntry3 = new BulkStateCardReaderLogEntryModel() { Terminal = Terminal };
			LogEntry4 = new BulkStateCardReaderLogEntryModel() { Terminal = Terminal };
			LogEntry5 = new BulkStateCardReaderLogEntryModel() { Terminal = Terminal };
			LogEntry6 = new BulkStateCardReaderLogEntryModel() { Terminal = Terminal };
			LogEntry7 = new BulkStateCardReaderLogEntryModel() { Terminal = Terminal };
			LogEntry8 = new BulkStateCardReaderLogEntryModel() { Terminal = Terminal };
			LogEntry9 = new BulkStateCardReaderLogEntryModel() { Terminal = Terminal };
		}
	}
}
