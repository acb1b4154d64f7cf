/*
 * Code-behind for a Blue skin user control whose constructor does nothing beyond loading its
 * markup.
 */
using System.Windows.Controls;
using System.Windows;

namespace Helios.Skins.Blue
{
    /// <summary>
    /// Interaction logic for GroupLabelDesignProperties.xaml
    /// </summary>
    public partial class GroupLabelDesignProperties : UserControl
    {
        public GroupLabelDesignProperties()
        {
            InitializeComponent();
        }
    }
}
