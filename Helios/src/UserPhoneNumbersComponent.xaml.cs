/*
 * Code-behind for a control that loads its XAML and clears any combo box selection that lands on a
 * ComboBoxItem, so those items never stay selected.
 */
using System.ComponentModel;
using System.Windows;

using System.Windows.Controls;



namespace Helios {
    public partial class UserPhoneNumbersComponent {
        public UserPhoneNumbersComponent() {
            if (DesignerProperties.GetIsInDesignMode(this))
                App.CreateStaticResourcesForDesigner(this);

            InitializeComponent();

            
        }



		/// <summary>
		/// Setting SelectedValue to null raises SelectionChanged again with no added items. The
		/// Count check ends that second pass without doing anything.
		/// </summary>
		private void Selector_OnSelectionChanged(object sender, SelectionChangedEventArgs e) {
			if (e.AddedItems.Count > 0) {
				if (e.AddedItems[0] is ComboBoxItem) {
					e.Handled = true;
					var comboBox = e.Source as ComboBox;
					comboBox.SelectedValue = null;
				}
			}
		}

    }
}
