/*
 * Keeps a checkbox and a Visibility dependency property, CurrentVisibility, in step in both
 * directions. A change to the property goes through OnValueChanged, which ticks the box for
 * Visible and clears it for Collapsed. The checkbox handlers map the box's state back to Visible
 * or Collapsed. WPF skips the change callback when a dependency property is set to its current
 * value, so the round trip stops after one pass instead of looping.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;

namespace Helios.DisplayConfiguration
{
    /// <summary>
    /// Interaction logic for ShowHideControl.xaml
    /// </summary>
    public partial class ShowHideControl : UserControl
    {
        public static readonly DependencyProperty CurrentVisibilityProperty =
            DependencyProperty.Register("CurrentVisibility", typeof(Visibility), typeof(ShowHideControl), new PropertyMetadata(OnValueChanged));
        public ShowHideControl()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
                App.CreateStaticResourcesForDesigner(this);

            InitializeComponent();
        }

        private static void OnValueChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ShowHideControl control = (ShowHideControl)obj;
            Visibility newValue = (Visibility)args.NewValue;
            // Visibility.Hidden matches neither test, so setting Hidden leaves the checkbox as it
            // was.
            if (newValue == Visibility.Visible)
                control.VisibilityCheckbox.IsChecked = true;
            if (newValue == Visibility.Collapsed)
                control.VisibilityCheckbox.IsChecked = false;
        }

        public Visibility CurrentVisibility
        {
            get { return (Visibility)GetValue(CurrentVisibilityProperty); }
            set { SetValue(CurrentVisibilityProperty, value); }
        }

        private void VisibilityCheckbox_Checked(object sender, RoutedEventArgs e)
        {
            // An indeterminate checkbox has a null IsChecked, so CurrentVisibility is left
            // unchanged in that state.
            if (VisibilityCheckbox.IsChecked.HasValue)
            {
                if (VisibilityCheckbox.IsChecked.Value == true)
                    CurrentVisibility = Visibility.Visible;
                else
                    CurrentVisibility = Visibility.Collapsed;
            }
        }

        private void VisibilityCheckbox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (VisibilityCheckbox.IsChecked.HasValue)
            {
                if (VisibilityCheckbox.IsChecked.Value == true)
                    CurrentVisibility = Visibility.Visible;
                else
                    CurrentVisibility = Visibility.Collapsed;
            }
        }
           
    }
}
