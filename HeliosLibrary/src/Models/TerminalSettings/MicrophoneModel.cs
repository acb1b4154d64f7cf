/*
 * Holds one microphone's sensitivity, noise reduction and automatic gain control settings, along
 * with their validation ranges and INI descriptors. The constructor sets the same values that the
 * Default attributes name. CopyData overwrites all three settings on other instances.
 */
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using HeliosLibrary.Attributes;
using PostSharp.Aspects;
using BridaRex.Notification;

namespace HeliosLibrary.Models.TerminalSettings
{
	public class MicrophoneModel : BaseTerminalSettingsModel
	{
		#region P: Sensitivity:int; "Speaker Microphone Sensitivity"
		[RangeValidator(0, RangeBoundaryType.Inclusive, 12, RangeBoundaryType.Inclusive)]
		[INIDescriptor( "mic", "sensitivity", 0 )]
		[Default( 6 )]
		[Notify]
		public int Sensitivity { get; set; }
		#endregion

		#region P: NoiseReduction:int; Microphone Noise Reduction
		[RangeValidator(0, RangeBoundaryType.Inclusive, 2, RangeBoundaryType.Inclusive)]
		[INIDescriptor( "mic", "noise_reduction", 2 )]
		[Default( 0 )]
		[Notify]
		public int NoiseReduction { get; set; }
		#endregion

		#region P: AGC: bool; Microphone Advanced Automatic Gain Control
		[INIDescriptor( "mic", "agc", 1 )]
		[Default( true )]
		[Notify]
		public bool Agc { get; set; }
		#endregion

		public void CopyData( List<MicrophoneModel> targets )
		{
			foreach( MicrophoneModel target in targets )
			{
				CopyData( target );
			}
		}

		/// <summary>
		/// Unlike the bulk model, every value is copied without a condition, because none of these
		/// properties can be null.
		/// </summary>
		public void CopyData( MicrophoneModel target )
		{
			target.Sensitivity = Sensitivity;
			target.NoiseReduction = NoiseReduction;
			target.Agc = Agc;
		}

		public MicrophoneModel()
		{
			// These match the Default attributes: sensitivity 6, noise reduction 0 and AGC on.
			Sensitivity = 6;
			NoiseReduction = 0;
			Agc = true;
		}
	}
}
