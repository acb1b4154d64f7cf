/*
 * Code-behind for a switches settings user control; the constructor only loads its markup through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace Helios.TerminalsComponents
{
    /// <summary>
    /// Interaction logic for SwitchesSettingsComponent.xaml
    /// </summary>
    public partial class SwitchesSettingsComponent : UserControl
    {
        public SwitchesSettingsComponent()
        {
            InitializeComponent();
        }
    }
}
