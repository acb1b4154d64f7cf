/*
 * WPF user control code-behind that loads its markup, with extra setup when shown in a designer.
 */
namespace Helios.TerminalsComponents.Devices {
    
    public partial class SetUserComponent : System.Windows.Controls.UserControl {
        
        public SetUserComponent() {
            // This is skipped at runtime, and in design mode it runs before InitializeComponent
            // loads the markup.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this)) {
                App.CreateStaticResourcesForDesigner(this);
            }
            InitializeComponent();
        }
    }
}
