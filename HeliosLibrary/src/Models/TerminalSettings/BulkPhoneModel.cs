/*
 * Edits the same phone settings across many PhoneModel targets at once, split into six sections
 * (SIP, RTP, audio, DTMF, video, calls), each held by a bulk sub-model. Import or MergeValues
 * records the targets and asks each section to merge the targets' matching section models.
 * Assigning a section property then pushes its data into every recorded target, and CopyData
 * pushes all non-null sections into the phones it is given. A section assigned before any targets
 * are recorded reaches no phone.
 */
using System.Collections.Generic;

namespace HeliosLibrary.Models.TerminalSettings
{
	public class BulkPhoneModel : BaseTerminalSettingsModel
	{
		#region Member Variables
		private BulkPhoneSipModel _Sip;
		private BulkPhoneRtpModel _Rtp;
		private BulkPhoneAudioModel _Audio;
		private BulkPhoneDtmfModel _Dtmf;
		private BulkPhoneVideoModel _Video;
		private BulkPhoneCallsModel _Calls;

		#endregion

		#region Properties
		/// <summary>
		/// These are the phones that the section setters write to. Initializing it here lets the
		/// constructor's setters run over an empty list instead of null.
		/// </summary>
		private List<PhoneModel> _Targets = new List<PhoneModel>();

		public BulkPhoneSipModel Sip
		{
			get
			{
				return _Sip;
			}
			set
			{
				_Sip = value;
				// A null section is stored but not pushed, and CopyData later skips it.
				if (value != null)
				{
					foreach (var instance in _Targets)
					{
						// Copies from the newly set section into each target's own SIP model, so
						// setting Sip overwrites that part of every target.
						Sip.CopyData(instance.Sip);
					}
				}
			}
		}

		public BulkPhoneRtpModel Rtp
		{
			get
			{
				return _Rtp;
			}
			set
			{
				_Rtp = value;
				if (value != null)
				{
					foreach (var instance in _Targets)
					{
						Rtp.CopyData(instance.Rtp);
					}
				}
			}
		}

		public BulkPhoneAudioModel Audio
		{
			get
			{
				return _Audio;
			}
			set
			{
				_Audio = value;
				if (value != null)
				{
					foreach (var instance in _Targets)
					{
						Audio.CopyData(instance.Audio);
					}
				}
			}
		}

		public BulkPhoneDtmfModel Dtmf
		{
			get
			{
				return _Dtmf;
			}
			set
			{
				_Dtmf = value;
				if (value != null)
				{
					foreach (var instance in _Targets)
					{
						Dtmf.CopyData(instance.Dtmf);
					}
				}
			}
		}

		public BulkPhoneVideoModel Video
		{
			get
			{
				return _Video;
			}
			set
			{
				_Video = value;
				if (value != null)
				{
					foreach (var instance in _Targets)
					{
						Video.CopyData(instance.Video);
					}
				}
			}
		}

		public BulkPhoneCallsModel Calls
		{
			get
			{
				return _Calls;
			}
			set
			{
				_Calls = value;
				if (value != null)
				{
					foreach (var instance in _Targets)
					{
						Calls.CopyData(instance.Calls);
					}
				}
			}
		}

		#endregion

		#region Constructor(s)
		public BulkPhoneModel()
		{
			// Terminal comes from the base class; with _Targets still empty, these assignments
			// copy nothing into any phone.
			Sip = new BulkPhoneSipModel() { Terminal = Terminal };
			Rtp = new BulkPhoneRtpModel() { Terminal = Terminal };
			Audio = new BulkPhoneAudioModel() { Terminal = Terminal };
			Dtmf = new BulkPhoneDtmfModel() { Terminal = Terminal };
			Video = new BulkPhoneVideoModel() { Terminal = Terminal };
			Calls = new BulkPhoneCallsModel() { Terminal = Terminal };
		}

		#endregion

		#region Method(s)
		public void CopyData(IEnumerable<PhoneModel> targets)
		{
			foreach (var target in targets)
			{
				CopyData(target);
			}
		}

		/// <summary>
		/// Applies every non-null section to this one phone; the phone need not be one of the
		/// recorded targets.
		/// </summary>
		public void CopyData(PhoneModel target)
		{
			if (Sip != null)
				Sip.CopyData(target.Sip);
			if (Rtp != null)
				Rtp.CopyData(target.Rtp);
			if (Audio != null)
				Audio.CopyData(target.Audio);
			if (Dtmf != null)
				Dtmf.CopyData(target.Dtmf);
			if (Video != null)
				Video.CopyData(target.Video);
			if (Calls != null)
				Calls.CopyData(target.Calls);
		}

		public void Import(PhoneModel import)
		{
			this.Import(new List<PhoneModel>() { import });
		}

		/// <summary>
		/// Appends rather than replaces, so importing the same phone twice lists it twice; a null
		/// or empty list changes nothing.
		/// </summary>
		public void Import(List<PhoneModel> import)
		{
			if (import == null || import.Count == 0)
				return;

			_Targets.AddRange(import);
			// Passes the internal list itself, so the reassignment inside MergeValues keeps the
			// same list.
			this.MergeValues(this._Targets);
		}

		public void MergeValues(List<PhoneModel> collection)
		{
			if (collection == null || collection.Count == 0)
				return;

			// Keeps the caller's list by reference, so later changes to that list change which
			// phones the setters update.
			_Targets = collection;

			var sipModels = new List<PhoneSipModel>();

			foreach (var phoneModel in collection)
			{
				sipModels.Add(phoneModel.Sip);
			}
			// Each section merges only its own slice of the phones; unlike CopyData, these calls
			// do not check the sections for null.
			Sip.MergeValues(sipModels);

			var rtpModels = new List<PhoneRtpModel>();

			foreach (var phoneModel in collection)
			{
				rtpModels.Add(phoneModel.Rtp);
			}
			Rtp.MergeValues(rtpModels);

			var audioModels = new List<PhoneAudioModel>();

			foreach (var phoneModel in collection)
			{
				audioModels.Add(phoneModel.Audio);
			}
			Audio.MergeValues(audioModels);

			var dtmfModels = new List<PhoneDtmfModel>();

			foreach (var phoneModel in collection)
			{
				dtmfModels.Add(phoneModel.Dtmf);
			}
			Dtmf.MergeValues(dtmfModels);

			var videoModels = new List<PhoneVideoModel>();

			foreach (var phoneModel in collection)
			{
				videoModels.Add(phoneModel.Video);
			}
			Video.MergeValues(videoModels);

			var callsModels = new List<PhoneCallsModel>();

			foreach (var phoneModel in collection)
			{
				callsModels.Add(phoneModel.Calls);
			}
			Calls.MergeValues(callsModels);
		}

		public void Remove(PhoneModel instance)
		{
			// Drops only the first equal entry; values already merged into the sections stay as
			// they are.
			this._Targets.Remove(instance);
		}
		#endregion
	}
}
