#region Using Directives

using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
#endregion

namespace Helios
{
	/// <summary>
	/// Interaction logic for SwitchComponent.xaml
	/// </summary>
	public partial class SwitchComponent : UserControl
	{
		#region Constructors

		/// <summary>
		/// Default Constructor.
		/// </summary>
		public SwitchComponent()
		{	
			// Required to initialize variables
			InitializeComponent();

		}
		#endregion
	}
}
