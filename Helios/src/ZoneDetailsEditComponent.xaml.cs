/*
 * Code-behind for a zone editing control; in the designer it first creates static resources
 * through App, then InitializeComponent loads the XAML.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Helios
{
    public partial class ZoneDetailsEditComponent : UserControl
    {
        public ZoneDetailsEditComponent()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                App.CreateStaticResourcesForDesigner(this);
            }

            InitializeComponent();
        }
    }
}
