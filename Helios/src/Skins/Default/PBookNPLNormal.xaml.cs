/*
 * Code-behind for a Default skin user control whose constructor only calls InitializeComponent to
 * load its markup.
 */
using System.Windows.Controls;
using Visibility = System.Windows.Visibility;

namespace Helios.Skins.Default
{
    /// <summary>
    /// Interaction logic for PBookNPLNormal.xaml
    /// </summary>
    public partial class PBookNPLNormal : UserControl
    {
        public PBookNPLNormal()
        {
            InitializeComponent();
        }
    }

}
