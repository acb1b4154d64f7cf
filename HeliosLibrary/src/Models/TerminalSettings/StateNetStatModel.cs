/*
 * Holds nine network traffic counters for a terminal's state: transmitted, received and dropped
 * counts for Ethernet frames, UDP packets and TCP packets. The constructor sets all of them to
 * zero. The CopyData overloads write this instance's counters onto one target or onto a list of
 * targets, and leave each target's base-class members unchanged.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Collections.Generic;
namespace HeliosLibrary.Models.TerminalSettings
{
	public class StateNetStatModel : BaseTerminalSettingsModel
	{
		/// <summary>
		/// Every counter carries the same three attributes: a range check over the whole uint span,
		/// so any uint value passes; a default of 0, which matches the constructor; and an INI
		/// descriptor with empty text and 0.
		/// </summary>
		[RangeValidator(0, RangeBoundaryType.Inclusive, uint.MaxValue, RangeBoundaryType.Inclusive)][Attributes.Default(0)][Attributes.INIDescriptor("", "", 0)]
		public uint EthFrameXmit { get; set; }
		[Attributes.Default(0)][RangeValidator(0, RangeBoundaryType.Inclusive, uint.MaxValue, RangeBoundaryType.Inclusive)][Attributes.INIDescriptor("", "", 0)]
		public uint EthFrameRecv { get; set; }
		[RangeValidator(0, RangeBoundaryType.Inclusive, uint.MaxValue, RangeBoundaryType.Inclusive)][Attributes.Default(0)][Attributes.INIDescriptor("", "", 0)]
		public uint EthFrameDrop { get; set; }
		[RangeValidator(0, RangeBoundaryType.Inclusive, uint.MaxValue, RangeBoundaryType.Inclusive)][Attributes.INIDescriptor("", "", 0)][Attributes.Default(0)]
		public uint UdpPktXmit { get; set; }
		[RangeValidator(0, RangeBoundaryType.Inclusive, uint.MaxValue, RangeBoundaryType.Inclusive)][Attributes.INIDescriptor("", "", 0)][Attributes.Default(0)]
		public uint UdpPktRecv { get; set; }
		[Attributes.Default(0)][Attributes.INIDescriptor("", "", 0)][RangeValidator(0, RangeBoundaryType.Inclusive, uint.MaxValue, RangeBoundaryType.Inclusive)]
		public uint UdpPktDrop { get; set; }
		[RangeValidator(0, RangeBoundaryType.Inclusive, uint.MaxValue, RangeBoundaryType.Inclusive)][Attributes.INIDescriptor("", "", 0)][Attributes.Default(0)]
		public uint TcpPktXmit { get; set; }
		[RangeValidator(0, RangeBoundaryType.Inclusive, uint.MaxValue, RangeBoundaryType.Inclusive)][Attributes.INIDescriptor("", "", 0)][Attributes.Default(0)]
		public uint TcpPktRecv { get; set; }
		[Attributes.INIDescriptor("", "", 0)][RangeValidator(0, RangeBoundaryType.Inclusive, uint.MaxValue, RangeBoundaryType.Inclusive)][Attributes.Default(0)]
		public uint TcpPktDrop { get; set; }
		/// <summary>
		/// Applies the single-target overload to each list entry in order. A null list or a null
		/// entry throws NullReferenceException, and targets copied before that point keep their new
		/// values.
		/// </summary>
		public void CopyData(List<StateNetStatModel> targets)
		{
			foreach (StateNetStatModel item in targets)
				this.CopyData(item);
		}
		/// <summary>
		/// Overwrites the target's nine counters with this instance's values; only the target
		/// changes, not this instance.
		/// </summary>
		public void CopyData(StateNetStatModel target)
		{
			target.EthFrameXmit = this.EthFrameXmit;
			target.EthFrameRecv = this.EthFrameRecv;
			target.EthFrameDrop = this.EthFrameDrop;
			target.UdpPktXmit = this.UdpPktXmit;
			target.UdpPktRecv = this.UdpPktRecv;
			target.UdpPktDrop = this.UdpPktDrop;
			target.TcpPktXmit = this.TcpPktXmit;
			target.TcpPktRecv = this.TcpPktRecv;
			target.TcpPktDrop = this.TcpPktDrop;
		}
		public StateNetStatModel()
		{
			this.EthFrameXmit = 0;
			this.EthFrameRecv = 0;
			this.EthFrameDrop = 0;
			this.UdpPktXmit = 0;
			this.UdpPktRecv = 0;
			this.UdpPktDrop = 0;
			this.TcpPktXmit = 0;
			this.TcpPktRecv = 0;
			this.TcpPktDrop = 0;
		}
	}
}
