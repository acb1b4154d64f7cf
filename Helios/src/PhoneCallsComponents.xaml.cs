using System.Windows.Controls;

namespace Helios
{
    /// <summary>
    /// Interaction logic for PhoneCallsComponents.xaml
    /// </summary>
    public partial class PhoneCallsComponent : UserControl
    {
        /// <summary>
        /// Interaction logic for the phone calls panel; it has no behaviour of its own yet.
        /// </summary>
        public PhoneCallsComponent()
        {
            InitializeComponent();
        }
    }
}
