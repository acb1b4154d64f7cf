using System.Windows;
using System.Windows.Controls;

namespace Helios.UserGroupsComponents
{
	public partial class UserGroupListComponent : UserControl
	{
		/// <summary>
		/// List of the user groups, defined in XAML.
		/// </summary>
		public UserGroupListComponent()
		{
			InitializeComponent();
		}
	}
}
