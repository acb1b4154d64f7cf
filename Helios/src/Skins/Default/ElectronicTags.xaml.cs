/*
 * Code-behind for a user control that loads its XAML content after preparing static resources when
 * it runs in the designer.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Helios.Skins.Default
{
    public partial class ElectronicTags : UserControl
    {
        public ElectronicTags()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
                App.CreateStaticResourcesForDesigner(this);

        

            InitializeComponent();
        }
    }
}
