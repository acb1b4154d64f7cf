/*
 * Code-behind for a user control whose text input handler lets typed text through only when every
 * character is numeric.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Windows.Controls;
using System;

namespace Helios
{
    /// <summary>
    /// Interaction logic for ZoneUniversalCodesComponent.xaml
    /// </summary>
    public partial class ZoneUniversalCodesComponent : UserControl
    {
        public ZoneUniversalCodesComponent()
        {
            InitializeComponent();
        }

        private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            
            // Marking the event handled drops the typed text, so for example 12a is rejected as a
            // whole.
            e.Handled = !AreAllValidNumericChars(e.Text);

            base.OnPreviewTextInput(e);
            
        }

        /// <summary>
        /// Uses Char.IsNumber, which accepts any Unicode numeric character, not only 0-9. Empty
        /// text passes, while 12a fails at the a.
        /// </summary>
        private bool AreAllValidNumericChars(string str)
        {
            foreach (char c in str)
            {
                if (!Char.IsNumber(c)) return false;
            }

            return true;
        }
    }
}
