/*
 * Code-behind for a skin user control that only loads its XAML.
 */
using System.Windows.Controls;

namespace Helios.Skins.Default
{
    public partial class CharacterDial : UserControl
    {
        public CharacterDial()
        {
            InitializeComponent();
        }
    }
}
