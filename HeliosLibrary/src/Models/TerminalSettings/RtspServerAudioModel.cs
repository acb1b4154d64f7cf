/*
 * Holds a single Enabled flag and copies it onto one or many other instances of the same model.
 */
using System.Collections.Generic;
using HeliosLibrary.Attributes;
using BridaRex.Notification;
namespace HeliosLibrary.Models.TerminalSettings
{
	public class RtspServerAudioModel : BaseTerminalSettingsModel
	{
		[BridaRex.Notification.Notify]
		[INIDescriptor("stream_audio", "enable", 0)]
		[Default(true)]
		public bool Enabled
		{ get; set; }
		
		public void CopyData(List<RtspServerAudioModel> targets)
		{
			foreach (RtspServerAudioModel target in targets)
			{
				CopyData(target);
			}
		}
		
		public void CopyData(RtspServerAudioModel target)
		{
			target.Enabled = this.Enabled;
		}
		
		/// <summary>
		/// Starts as true to match its Default attribute, and CopyData overwrites the target's flag
		/// every time.
		/// </summary>
		public RtspServerAudioModel()
		{
			Enabled = true;
		}
	}
}
