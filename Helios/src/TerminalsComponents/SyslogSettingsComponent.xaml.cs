/*
 * Code-behind for a user control with no logic beyond loading its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Helios.TerminalsComponents
{
    public partial class SyslogSettingsComponent : UserControl
    {
        public SyslogSettingsComponent()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }
}
