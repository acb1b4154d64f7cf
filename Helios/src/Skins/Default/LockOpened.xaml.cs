/*
 * Code-behind for a user control whose constructor only loads its XAML content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Helios.Skins.Default
{
    public partial class LockOpened : UserControl
    {
        public LockOpened()
        {
            InitializeComponent();
        }
    }
}
