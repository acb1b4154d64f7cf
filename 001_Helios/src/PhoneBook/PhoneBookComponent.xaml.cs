using System.Windows;
using System.Windows.Controls;

namespace Helios.PhoneBook
{
    public partial class PhoneBookComponent : UserControl
    {
        public PhoneBookComponent()
        {
            // Required to initialize variables
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                App.CreateStaticResourcesForDesigner(this);

            // Design-mode resources are added above, before the XAML loads.
            InitializeComponent();
        }
    }
}
