/*
 * Code-behind for a user control whose constructor only loads its XAML-defined content through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Helios.Devices
{
    public partial class Device9137160_C_KDE : UserControl
    {
        public Device9137160_C_KDE()
        {
            InitializeComponent();
        }
    }
}
