/*
 * Code-behind for the user list grid. When bound data reaches the grid it sorts rows by FullName
 * ascending, and when a row is picked with a selected user it switches the users view model to its
 * user view state.
 */
using System.Windows.Controls;
using System.Windows.Data;
using System.ComponentModel;
using System.Windows;
using CNInteractionLibrary;
using BraviRo;

namespace Helios
{
    /// <summary>
    /// Interaction logic for UserListComponent.xaml
    /// </summary>
    public partial class UserListComponent : UserControl
    {
        private void UserList_TargetUpdated(object sender, System.Windows.Data.DataTransferEventArgs e)
        {
            // The handler must be attached to a DataGrid; any other sender gives null here and the
            // next line throws.
            DataGrid UserList = sender as DataGrid;
            // Sorting goes on the grid's items view; Refresh re-sorts the items now present.
            UserList.Items.SortDescriptions.Add(new SortDescription("FullName", ListSortDirection.Ascending));
            UserList.Items.Refresh();
            // Marks the first column header as ascending so the grid's sort arrow matches; the
            // grid needs at least one column.
            UserList.Columns[0].SortDirection = ListSortDirection.Ascending;

        }

        /// <summary>
        /// Picking a user in the list shows its details, as saving a new or edited user does.
        /// </summary>
        private void UserList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The command runs only when DataContext is a HeliosVM and its users section has a
            // selected object; "User,ViewUser" is passed as the command parameter.
            var heliosVM = DataContext as HeliosLibrary.ViewModels.HeliosVM;
            if (heliosVM != null && heliosVM.UsersVM.SelectedObject != null)
                heliosVM.UsersVM.SetStateCommand.Execute("User,ViewUser");
        }

        public UserListComponent()
        {
            if(DesignerProperties.GetIsInDesignMode(this))
                App.CreateStaticResourcesForDesigner(this);
            InitializeComponent();
        }
    }
}
