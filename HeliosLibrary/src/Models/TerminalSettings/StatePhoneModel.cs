/*
 * Groups a phone's registration state and current-call state, and copies both parts into the
 * matching parts of other instances.
 */
using System.Collections.Generic;
namespace HeliosLibrary.Models.TerminalSettings
{
	public class StatePhoneModel : BaseTerminalSettingsModel
	{
		public StatePhoneRegistrationModel Registration { get; set; }
		public StatePhoneCurrentCallModel CurrentCall { get; set; }
		public void CopyData(List<StatePhoneModel> targets)
		{
			foreach (StatePhoneModel item in targets)
				this.CopyData(item);
		}
		public void CopyData(StatePhoneModel target)
		{
			// The target's two parts must not be null, because each is passed as the destination
			// for this model's part.
			this.Registration.CopyData(target.Registration);
			this.CurrentCall.CopyData(target.CurrentCall);
		}
		public StatePhoneModel()
		{
			this.Registration = new StatePhoneRegistrationModel()
			{
				Terminal = base.Terminal
			};
			this.CurrentCall = new StatePhoneCurrentCallModel()
			{
				Terminal = base.Terminal
			};
		}
	}
}
