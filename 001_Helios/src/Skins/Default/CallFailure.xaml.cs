using System.Windows.Controls;

namespace Helios.Skins.Default
{
    /// <summary>
    /// Skin control for a failed call; everything it shows is defined in the XAML.
    /// </summary>
    public partial class CallFailure : UserControl
    {
        public CallFailure()
        {
            InitializeComponent();
        }
    }
}
