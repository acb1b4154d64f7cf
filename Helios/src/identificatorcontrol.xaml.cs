/*
 * Code-behind for a control whose button asks the hosting MainWindow to show an indicator for the
 * control's identificator element.
 */
using System.Windows;
using System.Windows.Controls;

namespace Helios
{
    /// <summary>
    /// Interaction logic for identificatorcontrol.xaml
    /// </summary>
    public partial class identificatorControl : UserControl
    {
        public identificatorControl()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The control must sit inside a MainWindow; otherwise the cast yields null and the
            // next call throws.
            MainWindow mainWindow = Window.GetWindow(this) as MainWindow;
            mainWindow.ShowIndicator(this.identificator);            
        }
    }
}
