/*
 * Code-behind for a user control that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Helios
{
    public partial class PhoneSIPComponent : UserControl
    {
        public PhoneSIPComponent()
        {
            InitializeComponent();
        }
    }
}
