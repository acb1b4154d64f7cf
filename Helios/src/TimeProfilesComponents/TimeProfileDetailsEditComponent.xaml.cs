/*
 * Code-behind holding no state or logic: the constructor only loads the XAML, which defines
 * everything this control shows.
 */
using System.Windows.Controls;
using System.Windows;

namespace Helios.TimeProfilesComponents
{
    /// <summary>
    /// Interaction logic for TimeProfileDetailsEditComponent.xaml
    /// </summary>
    public partial class TimeProfileDetailsEditComponent : UserControl
    {
        public TimeProfileDetailsEditComponent()
        {
            InitializeComponent();
        }
    }
}
