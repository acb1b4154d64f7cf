using System.Collections.Generic;

namespace HeliosLibrary.Models.TerminalSettings
{
	/// <summary>
	/// Outgoing and incoming call settings over many phones (the bulk form of PhoneCallsModel).
	/// </summary>
	public class BulkPhoneCallsModel : BaseTerminalSettingsModel
	{
		#region Properties
		public BulkPhoneCallsOutgoingModel Outgoing { get; set; }

		public BulkPhoneCallsIncomingModel Incoming { get; set; }
		#endregion

		#region Constructor(s)
		public BulkPhoneCallsModel()
		{
			Outgoing = new BulkPhoneCallsOutgoingModel() { Terminal = Terminal };
			Incoming = new BulkPhoneCallsIncomingModel() { Terminal = Terminal };
		}
		#endregion

		#region Method(s)
		public void CopyData(PhoneCallsModel target)
		{
			Outgoing.CopyData(target.Outgoing);
			Incoming.CopyData(target.Incoming);
		}

		/// <summary>
		/// Each part merges the matching part of every phone, in collection order.
		/// </summary>
		public void MergeValues(List<PhoneCallsModel> collection)
		{
			if (collection == null || collection.Count == 0)
				return;

			var outgoing = new List<PhoneCallsOutgoingModel>();
			var incoming = new List<PhoneCallsIncomingModel>();

			foreach (var callsModel in collection)
			{
				outgoing.Add(callsModel.Outgoing);
				incoming.Add(callsModel.Incoming);
			}
			Outgoing.MergeValues(outgoing);
			Incoming.MergeValues(incoming);
		}
		#endregion
	}
}
