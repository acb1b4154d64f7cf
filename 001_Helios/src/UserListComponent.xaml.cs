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
        /// <summary>
        /// Runs on each binding target update, so the sort is reapplied after new data arrives.
        /// </summary>
        private void UserList_TargetUpdated(object sender, System.Windows.Data.DataTransferEventArgs e)
        {
            DataGrid UserList = sender as DataGrid;
            // Each call adds another FullName description; repeated updates accumulate duplicate
            // entries.
            UserList.Items.SortDescriptions.Add(new SortDescription("FullName", ListSortDirection.Ascending));
            UserList.Items.Refresh();
            // Sets the header arrow on the first column to match; assumes at least one column
            // exists.
            UserList.Columns[0].SortDirection = ListSortDirection.Ascending;

        }

        public UserListComponent()
        {
            // Designer-only resource setup, needed before the XAML loads.
            if(DesignerProperties.GetIsInDesignMode(this))
                App.CreateStaticResourcesForDesigner(this);
            InitializeComponent();
        }
    }
}
