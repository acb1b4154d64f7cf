/*
 * A dialog for picking a user. The Add button and a double-click both close it with a true result.
 * Only a double-click on a SelectableModel<UserModel> item also records that user. Escape closes
 * it without setting either result.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using HeliosLibrary.Models.Popups;
using HeliosLibrary.Models;

namespace Helios
{
    public partial class PhonebookAddUserWindow : Window
    {
        /// <summary>
        /// Created in the constructor, so handlers can write to it without a null check.
        /// </summary>
        public SelectUserWindowArgs SelectUserWindowArgs { get; set; }

        public PhonebookAddUserWindow()
        {
            InitializeComponent();
            SelectUserWindowArgs = new SelectUserWindowArgs();
        }

        private void AddBtn_Click(object sender, RoutedEventArgs e)
        {
            SelectUserWindowArgs.DialogResult = true;
            // Setting DialogResult requires the window to have been opened with ShowDialog.
            this.DialogResult = true;
            Close();
        }

        private void UsersLb_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ListBox lb = sender as ListBox;
            if (lb != null)
            {
                if (lb.SelectedItem != null && lb.SelectedItem is BraviRo.Helpers.SelectableModel<UserModel>)
                {
                    SelectUserWindowArgs.DialogResult = true;
                    this.DialogResult = true;
                    // Only this path sets IsNewUserSelected and NewUser; the Add button leaves
                    // them untouched.
                    SelectUserWindowArgs.IsNewUserSelected = true;
                    SelectUserWindowArgs.NewUser = (lb.SelectedItem as BraviRo.Helpers.SelectableModel<UserModel>).Model;
                    Close(); 
                }
            }
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                Close();
        }
    }
}
