/*
 * WPF user control code-behind that loads its markup after optional designer setup.
 */
namespace Helios {
    
    public partial class FontFamilyControl : System.Windows.Controls.UserControl {
        
        public FontFamilyControl() {
            // This runs only in design mode, and it comes before InitializeComponent loads the
            // markup.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this)) {
                App.CreateStaticResourcesForDesigner(this);
            }
            InitializeComponent();
        }
    }
}
