/*
 * Keeps a combo box and the double property CurrentFontSize in sync in both directions. A change
 * to the property sets the combo box's SelectedValue. A user's selection reads the chosen item's
 * DataContext as a double and writes it back to the property. This round trip stops because WPF
 * only raises the property callback when the value really changes.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;

namespace Helios
{
    public partial class FontSizeControl
    {


        public static readonly DependencyProperty CurrentFontSizeProperty =
            DependencyProperty.Register(
                "CurrentFontSize",
                typeof(double),
                typeof(FontSizeControl),
                new PropertyMetadata(new PropertyChangedCallback(OnValueChanged))
                );

        public FontSizeControl()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
                App.CreateStaticResourcesForDesigner(this);

            InitializeComponent();
        }

        private static void OnValueChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var control = (FontSizeControl)obj;

            var newValue = (double)args.NewValue;

            // Whether a ComboBoxItem matches this double depends on how the combo box is set up in
            // XAML.
            control.FontSizeCombox.SelectedValue = newValue;
            
        }

        //dependency propertu instance
        public double CurrentFontSize
        {
            get { return (double)GetValue(CurrentFontSizeProperty); }
            set { SetValue(CurrentFontSizeProperty, value); }
        }


        private void FontSizeCombox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedItem is null when the selection is cleared. The property then keeps its last
            // value.
            if (FontSizeCombox.SelectedItem == null)
                return;

            // Every item must be a ComboBoxItem whose DataContext is a boxed double. Anything else
            // makes one of these casts throw InvalidCastException.
            var comboboxItem = (ComboBoxItem)FontSizeCombox.SelectedItem;

            CurrentFontSize = (double) comboboxItem.DataContext;

        }




    }
}
