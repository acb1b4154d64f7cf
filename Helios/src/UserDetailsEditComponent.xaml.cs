/*
 * Code-behind for a user editing control; in the designer it first creates static resources
 * through App, then InitializeComponent loads the XAML.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Helios
{
    public partial class UserDetailsEditComponent : UserControl
    {
        public UserDetailsEditComponent()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                App.CreateStaticResourcesForDesigner(this);
            }

            InitializeComponent();
        }
    }
}
