#region Using Directives

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Timers;

#endregion

namespace Helios.Devices
{
	/// <summary>
	/// Interaction logic for Device9137131_C_E.xaml
	/// </summary>
	public partial class Device9137131_C_E : UserControl
	{
		#region Constructors
		
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public Device9137131_C_E()
		{			
			// Required to initialize variables
			InitializeComponent();
		}
		#endregion
	}
}
