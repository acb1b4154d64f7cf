using System.Windows;
using System.Windows.Controls;

namespace Helios.UserGroupsComponents
{
	public partial class UserGroupDetailsViewComponent : UserControl
	{
		/// <summary>
		/// Details of the selected user group, defined in XAML.
		/// </summary>
		public UserGroupDetailsViewComponent()
		{
			InitializeComponent();
		}
	}
}
