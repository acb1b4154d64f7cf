/*
 * Loads its XAML layout and nothing else; unlike UserDetailsNewComponent, it creates no designer
 * resources before InitializeComponent.
 */
using System.Windows.Controls;
using System.Windows;

namespace Helios.TimeProfilesComponents
{
    /// <summary>
    /// Interaction logic for TimeProfileDetailsNewComponent.xaml
    /// </summary>
    public partial class TimeProfileDetailsNewComponent : UserControl
    {
        public TimeProfileDetailsNewComponent()
        {
            InitializeComponent();
        }
    }
}
