/*
 * Code-behind for a list control that, after the designer-only resource setup, sorts its grid by
 * Name whenever a binding pushes new data into it.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Helios.TimeProfilesComponents
{
    /// <summary>
    /// Interaction logic for TimeProfileListComponent.xaml
    /// </summary>
    public partial class TimeProfileListComponent : UserControl
    {
        public TimeProfileListComponent()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
                App.CreateStaticResourcesForDesigner(this);

            InitializeComponent();
        }

        private void ZoneList_TargetUpdated(object sender, DataTransferEventArgs e)
        {
            var dataGrid = sender as DataGrid;
            dataGrid.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            dataGrid.Items.Refresh();
            // SortDirection on the column only draws the ascending arrow; the order itself comes
            // from the Name SortDescription, so rows named Night and Day show as Day, Night.
            dataGrid.Columns[0].SortDirection = ListSortDirection.Ascending;
        }
    }
}
