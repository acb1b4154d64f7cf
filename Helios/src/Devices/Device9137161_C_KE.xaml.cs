/*
 * Code-behind for a user control defined wholly in XAML; its constructor only calls
 * InitializeComponent to load that markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Helios.Devices
{
    /// <summary>
    /// Interaction logic for Device9137161_C_KE.xaml
    /// </summary>
    public partial class Device9137161_C_KE : UserControl
    {
        public Device9137161_C_KE()
        {
            InitializeComponent();
        }
    }
}
