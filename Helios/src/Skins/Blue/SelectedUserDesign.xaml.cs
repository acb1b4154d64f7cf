/*
 * Code-behind for a skin user control that only loads its XAML.
 */
using System.Windows.Controls;

namespace Helios.Skins.Blue
{
    public partial class SelectedUserDesign : UserControl
    {
        public SelectedUserDesign()
        {
            InitializeComponent();
        }
    }
}
