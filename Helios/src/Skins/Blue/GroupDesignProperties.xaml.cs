/*
 * Code-behind for a user control with no logic beyond loading its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Helios.Skins.Blue
{
    public partial class GroupDesignProperties : UserControl
    {
        public GroupDesignProperties()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }
}
