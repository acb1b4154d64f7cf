/*
 * Code-behind for a user control that does nothing but load its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Helios.Skins.Blue
{ 
    public partial class ThemeDesigner : UserControl
    {
        public ThemeDesigner()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }
}
