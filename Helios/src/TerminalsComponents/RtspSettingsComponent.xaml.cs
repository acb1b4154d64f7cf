/*
 * Code-behind for a terminal settings control; in the designer it first creates static resources
 * through App, then InitializeComponent loads the XAML.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Helios.TerminalsComponents
{
    public partial class RtspSettingsComponent : UserControl
    {
        public RtspSettingsComponent()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                App.CreateStaticResourcesForDesigner(this);
            }

            InitializeComponent();
        }
    }
}
