using System.Windows;
using System.Windows.Controls;
using HeliosLibrary.ViewModels;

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

		/// <summary>
		/// Picking a group in the list shows its details, as saving a new or edited group does.
		/// </summary>
		private void GroupList_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			var heliosVM = DataContext as HeliosVM;
			if (heliosVM != null && heliosVM.UserGroupsVM.SelectedObject != null)
				heliosVM.UserGroupsVM.SetStateCommand.Execute("UserGroup,ViewUserGroup");
		}
	}
}
