/*
 * A user control with no code beyond the constructor loading its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Helios
{
    public partial class ZoneTerminalsComponent : UserControl
    {
        public ZoneTerminalsComponent()
        {
            InitializeComponent();
        }
    }
}
