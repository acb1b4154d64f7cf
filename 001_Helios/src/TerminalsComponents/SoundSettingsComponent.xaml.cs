using System.Windows;
using System.Windows.Controls;

namespace Helios.TerminalsComponents
{
    public partial class SoundSettingsComponent : UserControl
    {
        /// <summary>
        /// Holds the sound settings for a terminal; the layout lives in XAML.
        /// </summary>
        public SoundSettingsComponent()
        {
            InitializeComponent();
        }
    }
}
