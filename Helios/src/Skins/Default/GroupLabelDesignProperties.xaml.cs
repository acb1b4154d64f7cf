/*
 * Code-behind for a user control with no logic beyond loading its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Helios.Skins.Default
{
    public partial class GroupLabelDesignProperties : UserControl
    {
        public GroupLabelDesignProperties()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }
}
