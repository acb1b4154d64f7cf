using System.Windows.Controls;

namespace Helios.Skins.Default
{
    /// <summary>
    /// Interaction logic for CallSetup.xaml
    /// </summary>
    public partial class CallSetup : UserControl
    {
        public CallSetup()
        {
            // Builds the call setup panel declared in the XAML.
            InitializeComponent();

        }
    }
}
