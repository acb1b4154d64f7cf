/*
 * Code-behind for the default skin's call-connected control; its constructor only loads the
 * content defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Helios.Skins.Default
{
    /// <summary>
    /// Interaction logic for CallConnected.xaml
    /// </summary>
    public partial class CallConnected : UserControl
    {
        public CallConnected()
        {
            InitializeComponent();
        }
    }
}
