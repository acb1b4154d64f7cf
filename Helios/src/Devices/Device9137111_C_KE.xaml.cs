/*
 * Code-behind for a user control whose constructor only loads its XAML-defined content through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Helios.Devices
{
    public partial class Device9137111_C_KE : UserControl
    {
        public Device9137111_C_KE()
        {
            InitializeComponent();
        }
    }
}
