/*
 * Presents a group of MicrophoneModel instances as one editable settings object. Import adds
 * microphones to the target list, and MergeValues sets each nullable property to the value all
 * targets share, or to null where any target differs. Setting a property to a non-null value
 * writes it to every target, while setting null leaves the targets unchanged. CopyData applies
 * only the non-null values to other microphones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using PostSharp.Aspects;
using BridaRex.Notification;

namespace HeliosLibrary.Models.TerminalSettings
{
	public class BulkMicrophoneModel : BaseTerminalSettingsModel
	{
		#region P: Sensitivity:int?;"Speaker Microphone Sensitivity"
		/// <summary>
		/// Null means the targets disagree or nothing has been merged yet; the 0 to 12 range check
		/// applies only when a value is present.
		/// </summary>
		private int? _Sensitivity = null;
		[RangeValidator(0, RangeBoundaryType.Inclusive, 12, RangeBoundaryType.Inclusive)]
		[IgnoreNulls]
		[Notify]
		public int? Sensitivity
		{
			get { return _Sensitivity; }
			set {
				_Sensitivity = value;
				if( _Sensitivity.HasValue )
				{
					// For example, setting 8 on a group of three microphones sets all three to 8.
					foreach( MicrophoneModel target in _Targets )
					{
						target.Sensitivity = _Sensitivity.Value;
					}
				}
			}
		}
		#endregion

		#region P: NoiseReduction:int?; Microphone Noise Reduction
		private int? _NoiseReduction = null;
		[RangeValidator(0, RangeBoundaryType.Inclusive, 2, RangeBoundaryType.Inclusive)]
		[IgnoreNulls]
		[Notify]
		public int? NoiseReduction
		{
			get { return _NoiseReduction; }
			set {
				_NoiseReduction = value;
				if( _NoiseReduction.HasValue )
				{
					foreach( MicrophoneModel target in _Targets )
					{
						target.NoiseReduction = _NoiseReduction.Value;
					}
				}
			}
		}
		#endregion

		#region P: Agc:Boolean?; Microphone Advanced Automatic Gain Control
		private bool? _Agc = null;
		[Notify]
		public bool? Agc
		{
			get { return _Agc; }
			set {
				_Agc = value;
				if( _Agc.HasValue )
				{
					foreach( MicrophoneModel target in _Targets )
					{
						target.Agc = _Agc.Value;
					}
				}
			}
		}
		#endregion

		public void CopyData( IEnumerable<MicrophoneModel> targets)
		{
			foreach( MicrophoneModel target in targets )
			{
				CopyData( target );
			}
		}

		public void CopyData( MicrophoneModel target )
		{
			// Null values are skipped: with Sensitivity 4 and NoiseReduction null, only the
			// sensitivity is copied.
			if( Sensitivity.HasValue ) target.Sensitivity = Sensitivity.Value;
			if( NoiseReduction.HasValue ) target.NoiseReduction = NoiseReduction.Value;
			if( Agc.HasValue ) target.Agc = Agc.Value;
		}

		private List<MicrophoneModel> _Targets = new List<MicrophoneModel>();
		public void Import( MicrophoneModel import )
		{
			Import( new List<MicrophoneModel>() { import } );
		}

		public void Import( List<MicrophoneModel> import )
		{
			// A null or empty list leaves both the targets and the merged values untouched.
			if( import == null || import.Count == 0 ) return;
			_Targets.AddRange( import );
			// Recomputes the shared values over the earlier targets and the new ones together.
			MergeValues( _Targets );
		}

		public void MergeValues( List<MicrophoneModel> collection )
		{
			if( collection == null || collection.Count == 0 ) return;
			// The given list object itself becomes the target list, so later setter writes go to
			// its members. Assigning the merged values below writes those same values back to each
			// target.
			_Targets = collection;

			// For example, sensitivities 6, 6, 9 become null when 6 is compared with 9 at i = 2,
			// and the loop stops. A one-item list keeps its own value.
			int? sensitivity = collection[0].Sensitivity;
			for( int i = 1; i < collection.Count; i++ )
			{
				if( sensitivity != collection[i].Sensitivity )
				{
					sensitivity = null;
					break;
				}
			}
			Sensitivity = sensitivity;

			int? noiseReduction = collection[0].NoiseReduction;
			for( int i = 1; i < collection.Count; i++ )
			{
				if( noiseReduction != collection[i].NoiseReduction )
				{
					noiseReduction = null;
					break;
				}
			}
			NoiseReduction = noiseReduction;

			bool? agc = collection[0].Agc;
			for( int i = 1; i < collection.Count; i++ )
			{
				if( agc != collection[i].Agc )
				{
					agc = null;
					break;
				}
			}
			Agc = agc;
		}

		/// <summary>
		/// Remove a specific instance from the BulkMicrophoneModel's targets.
		/// </summary>
		/// <param name="instance">Target instance to remove.</param>
		public void Remove( MicrophoneModel instance )
		{
			// Only the target list changes; the merged property values are not recomputed.
			_Targets.Remove( instance );
		}
	}
}
