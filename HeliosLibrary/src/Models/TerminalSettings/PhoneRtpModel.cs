/*
 * Holds a terminal's RTP base port and timeout, and pushes them from one instance onto others:
 * either a single target or every member of a list. The constructor sets the same values the
 * Default attributes declare, so a new instance starts at port 5000 and timeout 60.
 */
using System.Collections.Generic;
using HeliosLibrary.Attributes;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using BridaRex.Notification;

namespace HeliosLibrary.Models.TerminalSettings
{
	public class PhoneRtpModel : BaseTerminalSettingsModel
	{
		#region Methods

		/// <summary>
		/// Used for shared globals.
		/// </summary>
		public void CopyData(List<PhoneRtpModel> targets)
		{
			// Copies this instance's values onto each target in list order, so the source is never
			// changed and every target ends up with identical values.
			foreach (PhoneRtpModel member in targets)
			{
				this.CopyData(member);
			}
		}
		/// <summary>
		/// Used for shared globals.
		/// </summary>
		public void CopyData(PhoneRtpModel target)
		{
			target.BasePort = BasePort;
			target.Timeout = Timeout;
		}

		#endregion
		#region Dependencies

		//
		// BasePort property.
		//
		int ___basePort;

		[Notify(MethodName = "UIUpdate", Priority = 3)]
		[RangeValidator(1, RangeBoundaryType.Inclusive, 65535, RangeBoundaryType.Inclusive)]
		[Default(5000)]
		[INIDescriptor("sip", "rtp_port_base", 14)]
		public int BasePort
		{
			get
			{
				return (___basePort);
			}
			set
			{
				// Stores any int as given; the 1 to 65535 range in the attribute is not checked
				// here.
				___basePort = value;
			}
		}

		//
		// Timeout property.
		//
		int ___timeout;

		[Notify(MethodName = "UIUpdate", Priority = 3)]
		[RangeValidator(0, RangeBoundaryType.Inclusive, 3600, RangeBoundaryType.Inclusive)]
		[Default(60)]
		[INIDescriptor("sip", "rtp_timeout", 15)]
		public int Timeout
		{
			get
			{
				return (___timeout);
			}
			set
			{
				___timeout = value;
			}
		}
		#endregion
		#region Constructor
		public PhoneRtpModel()
		{
			BasePort = 5000;
			Timeout = 60;
		}
		#endregion
	}
}
