using System.Windows;
using System.Windows.Controls;

namespace Helios.TerminalsComponents
{
    public partial class DisplaySettingsComponent : UserControl
    {
        /// <summary>
        /// Holds the display settings for a terminal; the layout lives in XAML.
        /// </summary>
        public DisplaySettingsComponent()
        {
            InitializeComponent();
        }
    }
}
