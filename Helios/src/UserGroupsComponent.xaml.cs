/*
 * Code-behind for a control that prepares static resources in the designer and then loads its XAML
 * content.
 */
using System.ComponentModel;
using System.Windows;

using System.Windows.Controls;

namespace Helios
{
    public partial class UserGroupsComponent
    {
        public UserGroupsComponent()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
                App.CreateStaticResourcesForDesigner(this);

            InitializeComponent();
        }
        
    }
}
