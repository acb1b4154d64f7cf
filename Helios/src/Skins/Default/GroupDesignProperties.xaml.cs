/*
 * Code-behind for a Default skin user control; the constructor only loads the markup via
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Helios.Skins.Default
{
    /// <summary>
    /// Interaction logic for GroupDesignProperties.xaml
    /// </summary>
    public partial class GroupDesignProperties : UserControl
    {
        public GroupDesignProperties()
        {
            InitializeComponent();
        }

    }

}
