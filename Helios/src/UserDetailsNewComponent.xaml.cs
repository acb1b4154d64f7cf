using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Helios
{
    /// <summary>
    /// Form for a new user; the layout lives in XAML.
    /// </summary>
    public partial class UserDetailsNewComponent : UserControl
    {
        public UserDetailsNewComponent()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                App.CreateStaticResourcesForDesigner(this);
            }

            InitializeComponent();
        }
    }
}
