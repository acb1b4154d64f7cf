/*
 * WPF user control code-behind; the constructor only loads its markup.
 */
namespace Helios.Skins.Blue {
    
    public partial class UsertDesignProperties : System.Windows.Controls.UserControl {
        
        public UsertDesignProperties() {
            InitializeComponent();
        }
    }
}
