#region Using Directives

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Timers;

#endregion

namespace Helios.Devices
{
	/// <summary>
	/// Interaction logic for Extender9135310E.xaml
	/// </summary>
	public partial class Extender9135310E : UserControl
	{
		#region Constructors
		
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public Extender9135310E()
		{			
			// Required to initialize variables
			InitializeComponent();
		}
		#endregion
	}
}
