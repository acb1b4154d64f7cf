/*
 * Code-behind for the horizontal split-screen designer control. In design mode it first builds the
 * App's static resources so its XAML can resolve them, then loads the XAML.
 */
using System.ComponentModel;
using BraviRo;
using System.Windows;
using System.Windows.Controls;

namespace Helios.Skins.Default.Screens
{
    /// <summary>
    /// Interaction logic for HorizontalSplitScreenDesigner.xaml
    /// </summary>
    public partial class HorizontalSplitScreenDesigner : UserControl
    {
        public HorizontalSplitScreenDesigner()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
                App.CreateStaticResourcesForDesigner(this);

            InitializeComponent();
        }
    }
}
