/*
 * Code-behind for a screen user control that creates designer-only static resources through App
 * before InitializeComponent, and otherwise just loads its XAML.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Helios.Skins.Default.Screens
{
    /// <summary>
    /// Interaction logic for FullScreenDesigner.xaml
    /// </summary>
    public partial class FullScreenDesigner : UserControl
    {
        public FullScreenDesigner()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
                App.CreateStaticResourcesForDesigner(this);

            InitializeComponent();
        }
    }
}
