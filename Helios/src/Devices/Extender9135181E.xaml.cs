/*
 * Code-behind for a user control whose constructor only loads its markup; no other logic or event
 * handlers are defined here.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Helios.Devices
{
    /// <summary>
    /// Interaction logic for Extender9135181E.xaml
    /// </summary>
    public partial class Extender9135181E : UserControl
    {
        public Extender9135181E()
        {
            InitializeComponent();
        }
    }
}
