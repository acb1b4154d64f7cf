/*
 * Code-behind for a user control that, when opened in the designer, first calls the App designer
 * resource helper and then loads its markup.
 */
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows;

namespace Helios.AppSettingsComponents
{
    /// <summary>
    /// Interaction logic for LicenseComponent.xaml
    /// </summary>
    public partial class LicenseComponent : UserControl
    {
        public LicenseComponent()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                App.CreateStaticResourcesForDesigner(this);
            }
            InitializeComponent();

        }
    }
}
