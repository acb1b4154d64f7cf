using System.Windows;

namespace Helios.Popups
{
    /// <summary>
    /// Shown by LicenseVM's ShowRequestNewLicenceWindowCommand.
    /// </summary>
    public partial class RequestNewLicenceWindow : Window
    {
        public RequestNewLicenceWindow()
        {
            InitializeComponent();
        }
    }
}
