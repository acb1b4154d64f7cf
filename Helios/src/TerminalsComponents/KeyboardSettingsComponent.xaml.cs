/*
 * A user control whose code only loads its XAML.
 */
using System.Windows.Controls;

namespace Helios.TerminalsComponents
{
    public partial class KeyboardSettingsComponent : UserControl
    {
        public KeyboardSettingsComponent()
        {
            InitializeComponent();
        }
    }
}
