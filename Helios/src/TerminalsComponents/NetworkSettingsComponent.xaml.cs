/*
 * Code-behind for a user control defined in XAML; the constructor only calls InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;

namespace Helios.TerminalsComponents
{
    /// <summary>
    /// Interaction logic for NetworkSettingsComponent.xaml
    /// </summary>
    public partial class NetworkSettingsComponent : UserControl
    {
        public NetworkSettingsComponent()
        {
            InitializeComponent();
        }
    }
}
