/*
 * Code-behind for a terminal settings user control whose constructor just loads its markup.
 */
using System.Windows.Controls;

namespace Helios.TerminalsComponents
{
    /// <summary>
    /// Interaction logic for ProfileSettingsComponent.xaml
    /// </summary>
    public partial class ProfileSettingsComponent : UserControl
    {
        public ProfileSettingsComponent()
        {
            InitializeComponent();
        }
    }
}
