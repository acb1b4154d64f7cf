/*
 * WPF user control code-behind; the constructor only loads its markup.
 */
namespace Helios.Skins.Default {
    
    public partial class CallIncomming : System.Windows.Controls.UserControl {
        
        public CallIncomming() {
            InitializeComponent();
        }
    }
}
