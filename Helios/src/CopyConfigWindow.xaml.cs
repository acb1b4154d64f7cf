/*
 * A small dialog whose code only closes it: the button handler and the Escape key both call Close,
 * and any other key pressed in the window is ignored.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using HeliosLibrary.Models;

namespace Helios
{
    /// <summary>
    /// Interaction logic for CopyConfigWindow.xaml
    /// </summary>
    public partial class CopyConfigWindow : Window
    {
        public CopyConfigWindow()
        {
            InitializeComponent();
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }
    }
}
