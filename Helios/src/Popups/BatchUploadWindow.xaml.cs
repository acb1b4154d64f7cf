/*
 * A window that closes on its button click or on Escape and holds no other logic, setting no
 * dialog result.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Helios.Popups
{
    public partial class BatchUploadWindow : Window
    {

        public BatchUploadWindow()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
                if (e.Key == Key.Escape)
                    Close();
        }
    }
}
