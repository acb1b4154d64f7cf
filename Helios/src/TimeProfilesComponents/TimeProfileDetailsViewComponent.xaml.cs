/*
 * Code-behind for a time profile details user control whose constructor only loads its markup; no
 * handlers or state live here.
 */
using System.Windows.Controls;
using System.Windows;

namespace Helios.TimeProfilesComponents
{
    /// <summary>
    /// Interaction logic for TimeProfileDetailsViewComponent.xaml
    /// </summary>
    public partial class TimeProfileDetailsViewComponent : UserControl
    {
        public TimeProfileDetailsViewComponent()
        {
            InitializeComponent();
        }
    }
    
}
