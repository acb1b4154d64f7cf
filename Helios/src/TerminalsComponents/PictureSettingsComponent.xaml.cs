/*
 * Code-behind for a terminal settings user control that only loads its XAML.
 */
using System.Windows.Controls;

namespace Helios.TerminalsComponents
{
    public partial class PictureSettingsComponent : UserControl
    {
        public PictureSettingsComponent()
        {
            this.InitializeComponent();
        }
    }
}
