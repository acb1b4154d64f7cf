using System.Windows;
using System.Windows.Controls;

namespace Helios.TerminalsComponents
{
    public partial class CardSettingsComponent : UserControl
    {
        /// <summary>
        /// Holds the card settings for a terminal; the layout lives in XAML.
        /// </summary>
        public CardSettingsComponent()
        {
            InitializeComponent();
        }
    }
}
