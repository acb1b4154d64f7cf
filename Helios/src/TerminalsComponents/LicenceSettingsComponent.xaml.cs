using System.Windows;
using System.Windows.Controls;

namespace Helios.TerminalsComponents
{
    public partial class LicenceSettingsComponent : UserControl
    {
        /// <summary>
        /// Holds the licence settings for a terminal; the layout lives in XAML.
        /// </summary>
        public LicenceSettingsComponent()
        {
            InitializeComponent();
        }
    }
}
