/*
 * Code-behind for a user control that prepares static resources in the designer before loading its
 * XAML content.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Helios.TerminalsComponents.Devices
{
    public partial class QuickDialInverseControl : UserControl
    {
        public QuickDialInverseControl()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
                App.CreateStaticResourcesForDesigner(this);
            InitializeComponent();
        }
    }
}
