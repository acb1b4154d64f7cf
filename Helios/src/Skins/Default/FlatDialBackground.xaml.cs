/*
 * Code-behind for the default skin's flat dial background control; it only loads its XAML content.
 */
using System.Windows;
using System.Windows.Controls;

namespace Helios.Skins.Default
{
    /// <summary>
    /// Interaction logic for FlatDialBackground.xaml
    /// </summary>
    public partial class FlatDialBackground : UserControl
    {
        public FlatDialBackground()
        {
            InitializeComponent();
        }
    }
}
