/*
 * WPF user control code-behind; the constructor only loads its markup.
 */
namespace Helios.Devices {
    
    public partial class Extender9135182E : System.Windows.Controls.UserControl {
        
        public Extender9135182E() {
            InitializeComponent();
        }
    }
}
