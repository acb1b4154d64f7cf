/*
 * Code-behind for the vertical split-screen designer control; its constructor only loads the
 * content defined in XAML.
 */
using BraviRo;
using System.Windows;
using System.Windows.Controls;

namespace Helios.Skins.Default.Screens
{
    /// <summary>
    /// Interaction logic for VerticalSplitScreenDesigner.xaml
    /// </summary>
    public partial class VerticalSplitScreenDesigner : UserControl
    {
        public VerticalSplitScreenDesigner()
        {
            InitializeComponent();
        }
    }
}
