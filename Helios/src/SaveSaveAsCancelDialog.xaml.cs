/*
 * Dialog asking whether to save, save as, skip saving or cancel. Each button stores the matching
 * UserNotification.SaveConfirmEnum value as an int in Result and closes the window, so a caller
 * reads Result after the window closes.
 */
using System.Windows;
using System.Windows.Controls;
using CNInteractionLibrary;
using BraviRo;

namespace Helios
{
    /// <summary>
    /// Interaction logic for SaveSaveAsCancelDialog.xaml
    /// </summary>
    public partial class SaveSaveAsCancelDialog : Window
    {
        /// <summary>
        /// Keeps its default of 0 if the window closes without a button click.
        /// </summary>
        public int Result { get; set; }

        public SaveSaveAsCancelDialog()
        {
            InitializeComponent();
        }

        private void ButtonDontSave_Click(object sender, RoutedEventArgs e)
        {
            Result = (int)UserNotification.SaveConfirmEnum.No;
            this.Close();
        }

        private void ButtonSave_Click(object sender, RoutedEventArgs e)
        {
            Result = (int)UserNotification.SaveConfirmEnum.Yes;
            this.Close();
        }

        private void ButtonSaveAs_Click(object sender, RoutedEventArgs e)
        {
            Result = (int)UserNotification.SaveConfirmEnum.SaveAs;
            this.Close();
        }
        
        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            Result = (int)UserNotification.SaveConfirmEnum.Cancel;
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Centres the dialog over Owner, which must be set before loading. Example: Owner Left
            // 100, Width 800, dialog Width 300 gives 100 + 400 - 150 = 350.
            double left = Owner.Left + Owner.Width / 2 - this.Width / 2;
            double top = Owner.Top + Owner.Height / 2 - this.Height / 2;
            Point pnt = new Point(left, top);

        }

    }
}
