/*
 * Holds a terminal's video settings: four codec slots, two packet-level integers, and h264 and
 * h263Plus models. CopyData pushes values from this instance into targets. It hands the nested
 * models to their own CopyData and assigns the two integers directly. The constructor builds every
 * child, so a newly built target has no null children.
 */
using System;
using System.Collections.Generic;
using HeliosLibrary.Attributes;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using BridaRex.Notification;
namespace HeliosLibrary.Models.TerminalSettings
{
	public class PhoneVideoModel : BaseTerminalSettingsModel
	{
		[BridaRex.Notification.Notify]
		public PhoneVideoCodecModel Codec0
		{ get; set; }
		
		[BridaRex.Notification.Notify]
		public PhoneVideoCodecModel Codec1
		{ get; set; }
		
		[BridaRex.Notification.Notify]
		public PhoneVideoCodecModel Codec2
		{ get; set; }
		
		[BridaRex.Notification.Notify]
		public PhoneVideoCodecModel Codec3
		{ get; set; }
		
		/// <summary>
		/// Accepted range is 0 to 255 inclusive, and the constructor sets the same 0 given in
		/// Default.
		/// </summary>
		[BridaRex.Notification.Notify]
		[RangeValidator(0, RangeBoundaryType.Inclusive, 255, RangeBoundaryType.Inclusive)]
		[Default(0)]
		[INIDescriptor("video", "dscp", 8)]
		public int Dscp
		{ get; set; }
			
		/// <summary>
		/// Must lie between 256 and 1460 inclusive, and the constructor uses the Default of 1400.
		/// </summary>
		[BridaRex.Notification.Notify]
		[RangeValidator(256, RangeBoundaryType.Inclusive, 1460, RangeBoundaryType.Inclusive)]
		[INIDescriptor("video", "maxpacketsize", 7)]
		[Default(1400)]
		public int MaxPacketSize
		{ get; set; }
		
		[BridaRex.Notification.Notify]
		public PhoneVideoh264Model h264
		{ get; set; }
		
		[BridaRex.Notification.Notify]
		public PhoneVideoh263PlusModel h263Plus
		{ get; set; }
		
		public void CopyData(List<PhoneVideoModel> targets)
		{
			foreach (PhoneVideoModel target in targets)
			{
				CopyData(target);
			}
		}
		
		public void CopyData(PhoneVideoModel target)
		{
			Codec0.CopyData(target.Codec0);
			Codec1.CopyData(target.Codec1);
			Codec2.CopyData(target.Codec2);
			Codec3.CopyData(target.Codec3);
			target.Dscp = Dscp;
			target.MaxPacketSize = MaxPacketSize;
			h264.CopyData(target.h264);
			h263Plus.CopyData(target.h263Plus);
		}
		
		
		public PhoneVideoModel()
		{
			this.Codec0 = new PhoneVideoCodecModel(){ Terminal = this.Terminal};
			this.Codec1 = new PhoneVideoCodecModel(){ Terminal = this.Terminal};
			this.Codec2 = new PhoneVideoCodecModel(){ Terminal = this.Terminal};
			this.Codec3 = new PhoneVideoCodecModel(){ Terminal = this.Terminal};
			this.Dscp = 0;
			this.MaxPacketSize = 1400;
			this.h264 = new PhoneVideoh264Model(){ Terminal = this.Terminal};
			this.h263Plus = new PhoneVideoh263PlusModel(){ Terminal = this.Terminal};
			
			// Only the first two codec slots get explicit Type values here. Codec2 and Codec3 keep
			// whatever the PhoneVideoCodecModel constructor sets.
			this.Codec0.Type = 1;
			this.Codec1.Type = 4;
		}
	}
}
