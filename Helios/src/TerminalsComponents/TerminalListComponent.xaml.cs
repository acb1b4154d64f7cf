using System.Windows;
using System.Windows.Controls;
using HeliosLibrary.ViewModels;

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

        /// <summary>
        /// Picking a terminal shows its details, as Cancel does with a terminal selected.
        /// </summary>
        void TerminalList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var heliosVM = DataContext as HeliosVM;
            if (heliosVM != null && heliosVM.TerminalsVM.SelectedObject != null)
                heliosVM.TerminalsVM.SetStateCommand.Execute("Terminal,ViewTerminal");
        }
    }
}
