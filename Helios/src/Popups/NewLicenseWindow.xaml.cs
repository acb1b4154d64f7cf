/*
 * Dialog that shows a license read from a file and records whether the user accepted it. The
 * caller sets LicensePath before showing the window; on Loaded the file's text is parsed by
 * ProductLicense.FromString and bound to LayoutRoot. Accept sets Result to true and closes;
 * Decline and Escape close without touching Result, which defaults to false.
 */
using System;
using System.Windows;
using System.Windows.Input;

using LicenseClientLibrary;
using System.IO;

namespace Helios.Popups
{
    /// <summary>
    /// Interaction logic for NewLicenseWindow.xaml
    /// </summary>
    public partial class NewLicenseWindow : Window
    {
        public String LicensePath { get; set; }
        public bool Result { get; set; }

        public NewLicenseWindow()
        {
            this.InitializeComponent();
        }

        private void ButtonAccept_Click(object sender, RoutedEventArgs e)
        {
            Result = true;
            this.Close();
        }

        private void ButtonDecline_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ProductLicense license = ProductLicense.FromString(File.ReadAllText(this.LicensePath));
            this.LayoutRoot.DataContext = license;
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape) this.Close();
        }
    }
}
