#region Using Directives

using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Security.Cryptography;
using System.Timers;
using System.ServiceProcess;
using Microsoft.Win32;
using NAudio.Wave;
using Helios.Controls;
#endregion

namespace Helios.TerminalsComponents
{
	/// <summary>
	/// Interaction logic for SpeakerSettingsComponent.xaml
	/// </summary>
	public partial class SpeakerSettingsComponent : UserControl
	{
		#region Constructors
		
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public SpeakerSettingsComponent()
		{			
			// Required to initialize variables
			InitializeComponent();
		}
		#endregion
	}
}
