using System.Windows;
using System.Windows.Controls;

namespace Helios.Skins.Blue
{
    /// <summary>
    /// Interaction logic for GroupDesign.xaml
    /// </summary>
    public partial class GroupDesign : UserControl
    {
        /// <summary>
        /// Only loads the XAML of this skinned group visual.
        /// </summary>
        public GroupDesign()
        {
            InitializeComponent();
        }
    }
}
