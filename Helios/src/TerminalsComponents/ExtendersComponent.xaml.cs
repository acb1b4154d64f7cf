using System.Windows.Controls;

namespace Helios.TerminalsComponents
{
    public partial class ExtendersComponent : UserControl
    {
        /// <summary>
        /// The selected terminal's device and extenders; the layout lives in XAML.
        /// </summary>
        public ExtendersComponent()
        {
            InitializeComponent();
        }
    }
}
