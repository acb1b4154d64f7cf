using System.Windows;
using System.Windows.Controls;

namespace Helios.TerminalsComponents
{
    public partial class TerminalDetailsNewComponent : UserControl
    {
        /// <summary>
        /// Form for a new terminal; the layout lives in XAML.
        /// </summary>
        public TerminalDetailsNewComponent()
        {
            InitializeComponent();
        }
    }
}
