/*
 * Code-behind for the user codes control. In design mode it builds the App's static resources
 * before InitializeComponent loads the XAML.
 */
using System.Windows.Controls;
using System.Windows;
using System.ComponentModel;
using CNInteractionLibrary;
using BraviRo;

namespace Helios
{
    /// <summary>
    /// Interaction logic for UserCodesComponent.xaml
    /// </summary>
    public partial class UserCodesComponent : UserControl
    {
        public UserCodesComponent()
        {
            if(DesignerProperties.GetIsInDesignMode(this))
                App.CreateStaticResourcesForDesigner(this);

            InitializeComponent();
        }
    }
}
