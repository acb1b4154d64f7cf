/*
 * Code-behind for a navigation panel that switches between a users view and a groups view with two
 * radio buttons, and opens hyperlinks outside the app. Each Checked handler unchecks and
 * re-enables the other button and disables its own, so only the inactive choice can be clicked.
 * Both handlers then scroll the users list back to its selected item. In design mode the App's
 * static resources are created before the XAML loads.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Navigation;
using System.ComponentModel;
using CNInteractionLibrary;
using BraviRo;

namespace Helios
{
    /// <summary>
    /// Interaction logic for LeftNavigationComponent.xaml
    /// </summary>
    public partial class LeftNavigationComponent : UserControl
    {
        public LeftNavigationComponent()
        {
            // In the designer the App's static resources are built first, so resources referenced
            // by the XAML resolve when InitializeComponent loads it.
            if (DesignerProperties.GetIsInDesignMode(this))
                App.CreateStaticResourcesForDesigner(this);
            

            InitializeComponent();
        }

       

        private void UsersRb_Checked(object sender, RoutedEventArgs e)
        {
            // The other button's field may still be null if this handler runs while
            // InitializeComponent is loading the XAML.
            if(GroupsRb != null)
            {
                GroupsRb.IsChecked = false;
                GroupsRb.IsEnabled = true;
            }
            // Disabling the checked button keeps it from being clicked again until the other
            // choice is made.
            UsersRb.IsEnabled = false;
            if (UsersList != null && UsersList.SelectedItem != null)
                UsersList.ScrollIntoView(UsersList.SelectedItem);
        }

        private void GroupsRb_Checked(object sender, RoutedEventArgs e)
        {
            if (UsersRb != null)
            {
                UsersRb.IsChecked = false;
                UsersRb.IsEnabled = true;
            }
            GroupsRb.IsEnabled = false;
            if (UsersList != null && UsersList.SelectedItem != null)
                UsersList.ScrollIntoView(UsersList.SelectedItem);
        }

        /// <summary>
        /// Handles the RequestNavigate event of the Hyperlink control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Navigation.RequestNavigateEventArgs"/> instance containing the event data.</param>
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Hyperlink hyperlink = (Hyperlink)sender;
            // The link's URI is passed as a string to Process.Start, which opens it outside this
            // window.
            string url = hyperlink.NavigateUri.ToString();
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(url));
            // Marking the event handled stops WPF from also navigating to the URI itself.
            e.Handled = true;
        }

        private void ListBox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
           
        }
    }
}
