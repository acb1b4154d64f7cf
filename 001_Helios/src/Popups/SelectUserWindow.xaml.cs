using System.Windows;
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
    }
}
