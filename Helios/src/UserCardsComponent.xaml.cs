/*
 * Code-behind for a user control that creates designer-only resources through App, rejects
 * non-numeric text input, and resets a combo box to no selection when a ComboBoxItem entry is
 * chosen.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Helios
{
    /// <summary>
    /// Interaction logic for UserCardsComponent.xaml
    /// </summary>
    public partial class UserCardsComponent : UserControl
    {
        public UserCardsComponent()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
                App.CreateStaticResourcesForDesigner(this);

            InitializeComponent();
        }
        private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Handled is set when any character fails Char.IsNumber, which blocks the whole input;
            // Char.IsNumber also accepts non-ASCII numerals such as ½, and empty text passes.
            e.Handled = !AreAllValidNumericChars(e.Text);
            base.OnPreviewTextInput(e);
        }

        private bool AreAllValidNumericChars(string str)
        {
            foreach (char c in str)
            {
                if (!Char.IsNumber(c)) return false;
            }

            return true;
        }

        private void Selector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0 &&
                e.AddedItems[0] is ComboBoxItem) // check if the value is null (second item is the null)
            {
                // Events whose first added item is a data object, or that add nothing, pass
                // through untouched.
                e.Handled = true;
                var cmb = e.Source as ComboBox;
                cmb.SelectedValue = null;
            }
        }
    }
}
