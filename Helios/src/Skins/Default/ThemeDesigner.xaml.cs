/*
 * Code-behind for a theme designer control; in the designer it first creates static resources
 * through App, then InitializeComponent loads the XAML.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Helios.Skins.Default
{
    public partial class ThemeDesigner : UserControl
    {
        public ThemeDesigner()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                App.CreateStaticResourcesForDesigner(this);
            }

            InitializeComponent();
        }
    }
}
