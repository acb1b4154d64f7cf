#region Using Directives

using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Security.Cryptography;
using System.Timers;
using System.ServiceProcess;
using Microsoft.Win32;
#endregion

namespace Helios.TerminalsComponents
{
	/// <summary>
	/// Interaction logic for AutoupdateSettingsComponent.xaml
	/// </summary>
	public partial class AutoupdateSettingsComponent : UserControl
	{
		#region Constructors
		
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public AutoupdateSettingsComponent()
		{			
			// Required to initialize variables
			InitializeComponent();
		}
		#endregion
	}
}
