/*
 * Holds a terminal's outgoing and incoming call settings as two child models, and copies them onto
 * other instances through each child's own CopyData.
 */
using System.Collections.Generic;
using BridaRex.Notification;
namespace HeliosLibrary.Models.TerminalSettings
{
	public class PhoneCallsModel : BaseTerminalSettingsModel
	{
		
		[BridaRex.Notification.Notify]
		public PhoneCallsOutgoingModel Outgoing
		{ get; set; }
		
		[BridaRex.Notification.Notify]
		public PhoneCallsIncomingModel Incoming
		{ get; set; }
		
		public void CopyData(List<PhoneCallsModel> targets)
		{
			foreach (PhoneCallsModel target in targets)
			{
				CopyData(target);
			}
		}
		
		/// <summary>
		/// Copies this instance into target, so target's Outgoing and Incoming must be non-null;
		/// the list overload above throws on a null list.
		/// </summary>
		public void CopyData(PhoneCallsModel target)
		{
			Outgoing.CopyData(target.Outgoing);
			Incoming.CopyData(target.Incoming);
		}
		
		public PhoneCallsModel()
		{
			this.Outgoing = new PhoneCallsOutgoingModel(){ Terminal = this.Terminal};
			this.Incoming = new PhoneCallsIncomingModel(){ Terminal = this.Terminal};
		}
	}
}
