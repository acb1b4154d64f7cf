/*
 * Code-behind for a user control that only loads its markup.
 */
using System.Windows.Controls;
namespace Helios
{
    public partial class AudioInfoComponent : UserControl
    {
        public AudioInfoComponent()
        {
            InitializeComponent();
        }
    }
}
