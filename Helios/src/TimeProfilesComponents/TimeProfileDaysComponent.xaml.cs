/*
 * Code-behind for a time profile user control; its constructor does nothing but load the markup
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Helios.TimeProfilesComponents
{
    /// <summary>
    /// Interaction logic for TimeProfileDaysComponent.xaml
    /// </summary>
    public partial class TimeProfileDaysComponent : UserControl
    {
        public TimeProfileDaysComponent()
        {
            InitializeComponent();
        }
    }

}
