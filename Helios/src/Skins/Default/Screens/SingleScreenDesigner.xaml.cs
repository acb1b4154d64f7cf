/*
 * Code-behind for a screen control. It prepares static resources when it runs in the designer, and
 * its parameterless constructor lets ElectronicTagsHolder create it from its name.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Resources;

namespace Helios.Skins.Default.Screens
{    
    public partial class SingleScreenDesigner : UserControl
    {
        public SingleScreenDesigner()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
                App.CreateStaticResourcesForDesigner(this);

           

            InitializeComponent();
        }

    }
}
