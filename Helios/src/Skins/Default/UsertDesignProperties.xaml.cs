/*
 * Code-behind for another Default skin user control; its constructor only loads the markup with
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Helios.Skins.Default
{
    /// <summary>
    /// Interaction logic for UsertDesignProperties.xaml
    /// </summary>
    public partial class UsertDesignProperties : UserControl
    {
        public UsertDesignProperties()
        {
            InitializeComponent();
        }
    }
}
