/*
 * Code-behind for a user control that does nothing but load its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Helios.Skins.Default
{
    public partial class UserDesign : UserControl
    {
        public UserDesign()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }
}
