/*
 * Dialog for choosing a phonebook group: either an existing GroupModel from the GroupsLb list, or
 * a new group titled by the text in NameTb. The add button and a double-click on a list entry both
 * store the choice in Group, set DialogResult to true and close, so Group is assigned on every
 * path that ends with a true result. Escape closes the window but leaves DialogResult and Group
 * unset.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using HeliosLibrary;
using HeliosLibrary.Phonebook.Models;
using HeliosLibrary.Models;

namespace Helios
{
    public partial class PhonebookAddGroupWindow : Window
    {
        #region Properties
        /// <summary>
        /// A group that is either an existing <see cref="GroupModel"/>
        /// or a new one given by its title.
        /// </summary>
        public PhonebookGroupModel Group { get; set; }
        #endregion

        #region Constructor
        public PhonebookAddGroupWindow()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Events
        private void AddBtn_Click(object sender, RoutedEventArgs e)
        {
            // Controls are looked up by name at run time: FindName returns null for a name missing
            // from the XAML, and each as cast also gives null on a type mismatch.
            var groupsLb = this.FindName("GroupsLb") as ListBox;
            var name = this.FindName("NameTb") as TextBox;

            var tabExisting = this.FindName("tabExisting") as TabItem;
            var tabNew = this.FindName("tabNew") as TabItem;

            // Existing tab: Group wraps the selected GroupModel; with no selection, the window
            // stays open.
            if (tabExisting != null && tabExisting.IsSelected)
            {
                var group = groupsLb.SelectedItem as GroupModel;

                if (groupsLb != null && group != null)
                {
                    this.Group = new PhonebookGroupModel { Group = group };
                }
                else
                    return;
            }
            else if (tabNew != null && tabNew.IsSelected && name != null && !string.IsNullOrWhiteSpace(name.Text))
            {
                // A new group has a null Group and the typed text as its Title; whitespace-only
                // text fails the condition, but accepted text is stored untrimmed.
                this.Group = new PhonebookGroupModel { Group = null, Title = name.Text };
            }
            else
                return;

            // Reached only after one tab produced a Group; every other case has already returned
            // and keeps the window open.
            this.DialogResult = true;
            this.Close();
        }

        private void GroupsLb_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var lb = sender as ListBox;
            // A double-click accepts at once, skipping the add button, and does not check which
            // tab is selected.
            if (lb != null && lb.SelectedItem != null && lb.SelectedItem is GroupModel)
            {
                this.Group = new PhonebookGroupModel { Group = (lb.SelectedItem as GroupModel) };
                this.DialogResult = true;
                this.Close();
            }
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }
        #endregion
    }
}
