/*
 * WPF user control code-behind; the constructor only loads its markup.
 */
namespace Helios.Skins.Default {
    
    public partial class SelectedUserDesign : System.Windows.Controls.UserControl {
        
        public SelectedUserDesign() {
            InitializeComponent();
        }
    }
}
