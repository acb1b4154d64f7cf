using System.Windows;
using System.Windows.Input;
using HeliosLibrary.Models;
using HeliosLibrary.Models.Popups;

namespace Helios.Popups
{
    /// <summary>
    /// Asks for a user; the caller sets Title and reads SelectUserWindowArgs after ShowDialog.
    /// </summary>
    public partial class SelectUserWindow : Window
    {
        public SelectUserWindowArgs SelectUserWindowArgs { get; set; }

        public SelectUserWindow()
        {
            InitializeComponent();
            SelectUserWindowArgs = new SelectUserWindowArgs();
        }

        /// <summary>
        /// OK confirms the window; the user highlighted in the list, if any, is the choice.
        /// </summary>
        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            var user = UsersLb.SelectedItem as UserModel;
            SelectUserWindowArgs.IsNewUserSelected = user != null;
            SelectUserWindowArgs.NewUser = user;
            DialogResult = true;
        }

        private void UsersLb_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (UsersLb.SelectedItem is UserModel)
                OkBtn_Click(sender, e);
        }
    }
}
