#region Using Directives

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
#endregion

namespace Helios
{
	/// <summary>
	/// Interaction logic for ZoneUsersComponent.xaml
	/// </summary>
	public partial class ZoneUsersComponent : UserControl
	{
		#region Constructors

		/// <summary>
		/// Default Constructor.
		/// </summary>
		public ZoneUsersComponent()
		{
			// Required to initialize variables
			InitializeComponent();

		}
		#endregion
	}
}
