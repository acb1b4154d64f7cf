using System.Windows;
using System.Windows.Controls;

namespace Helios.TerminalsComponents
{
    public partial class TerminalListComponent : UserControl
    {
        /// <summary>
        /// Lists the terminals; the layout lives in XAML.
        /// </summary>
        public TerminalListComponent()
        {
            InitializeComponent();
        }
    }
}
