/*
 * A user control with no logic beyond loading its XAML in the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Helios.Skins.Default
{
    /// <summary>
    /// Interaction logic for PBookNPLSelectedGroup.xaml
    /// </summary>
    public partial class PBookNPLSelectedGroup : UserControl
    {
        public PBookNPLSelectedGroup()
        {
            InitializeComponent();
        }
    }
}
