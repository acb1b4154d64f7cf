using System.Windows.Controls;

namespace Helios.TerminalsComponents
{
  /// <summary>
  /// Interaction logic for EmailSettingsComponent.xaml
  /// </summary>
  public partial class EmailSettingsComponent : UserControl
  {
    public EmailSettingsComponent()
    {
      // Builds the e-mail settings controls declared in the XAML.
      InitializeComponent();
    }
  }
}
