using System.Windows.Controls;

namespace Helios.Skins.Default
{
    /// <summary>
    /// Skin control for a terminal's electronic tags (the shortcuts image); everything it shows is defined in the XAML.
    /// </summary>
    public partial class ElectronicTagsDesign : UserControl
    {
        public ElectronicTagsDesign()
        {
            InitializeComponent();
        }
    }
}
