using System.Windows;
using System.Windows.Controls;

namespace Helios.TerminalsComponents
{
    public partial class SIPSettingsComponent : UserControl
    {
        /// <summary>
        /// Holds the SIP settings for a terminal; the layout lives in XAML.
        /// </summary>
        public SIPSettingsComponent()
        {
            InitializeComponent();
        }
    }
}
