using System.Windows.Controls;

namespace Helios.Skins.Default
{
    /// <summary>
    /// Skin control for a failed call; its XAML is an empty Grid, so its picture is blank.
    /// </summary>
    public partial class CallFailure : UserControl
    {
        public CallFailure()
        {
            InitializeComponent();
        }
    }
}
