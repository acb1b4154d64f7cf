/*
 * A popup window whose code only loads its XAML and closes the window when Escape is pressed;
 * other keys are ignored.
 */
using System.Windows;
using System.Windows.Input;

namespace Helios.Popups
{
    /// <summary>
    /// Interaction logic for CreatePhonebookGroupWindow.xaml
    /// </summary>
    public partial class CreatePhonebookGroupWindow : Window
    {
        public CreatePhonebookGroupWindow()
        {
            InitializeComponent();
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
