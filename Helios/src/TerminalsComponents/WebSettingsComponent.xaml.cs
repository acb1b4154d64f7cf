using System.Windows;
using System.Windows.Controls;

namespace Helios.TerminalsComponents
{
    public partial class WebSettingsComponent : UserControl
    {
        /// <summary>
        /// Holds the web settings for a terminal; the layout lives in XAML.
        /// </summary>
        public WebSettingsComponent()
        {
            InitializeComponent();
        }
    }
}
