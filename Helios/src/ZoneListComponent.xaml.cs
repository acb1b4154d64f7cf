/*
 * Code-behind for a zone list control that re-sorts its grid ascending by Name each time a binding
 * target updates.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.ComponentModel;

namespace Helios
{
    /// <summary>
    /// Interaction logic for ZoneListComponent.xaml
    /// </summary>
    public partial class ZoneListComponent : UserControl
    {
    
        public ZoneListComponent()
        {
            InitializeComponent();
        }

        private void ZoneList_TargetUpdated(object sender, DataTransferEventArgs e)
        {
            DataGrid dataGrid = sender as DataGrid;
            dataGrid.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            dataGrid.Items.Refresh();
            // Column SortDirection only shows the arrow; the Name SortDescription does the
            // ordering, and Refresh reapplies the view with it.
            dataGrid.Columns[0].SortDirection = ListSortDirection.Ascending;
        }
    }
}
