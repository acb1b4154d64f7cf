/*
 * Code-behind for the terminal camera settings control; its constructor only loads the content
 * defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;
using CNInteractionLibrary;
using BraviRo;

namespace Helios.TerminalsComponents
{
    /// <summary>
    /// Interaction logic for CameraSettingsComponent.xaml
    /// </summary>
    public partial class CameraSettingsComponent : UserControl
    {
        public CameraSettingsComponent()
        {
            InitializeComponent();
        }
    }
}
