using System.Windows;
using System.Windows.Controls;

namespace Helios.TerminalsComponents
{
    public partial class SoundSettingsComponent : UserControl
    {
        /// <summary>
        /// Holds the sound settings for a terminal; the layout lives in XAML.
        /// </summary>
        public SoundSettingsComponent()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Calls the method that the button names in its Tag, such as UploadBusyToneAudio or
        /// ClearBusyTone, on the terminal or bulk selection shown (none while no terminal is).
        /// </summary>
        void CallMethod_Click(object sender, RoutedEventArgs e)
        {
            if (DataContext != null)
                DataContext.GetType().GetMethod((string)((Button)sender).Tag).Invoke(DataContext, null);
        }
    }
}
