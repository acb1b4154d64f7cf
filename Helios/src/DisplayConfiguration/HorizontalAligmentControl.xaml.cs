/*
 * Three toggle buttons pick a HorizontalAlignment, held in the CurrentHorizontalAlignment
 * dependency property. Each click handler clears the other two buttons, disables the clicked one
 * and then writes the property. A change that comes from a click, a binding or code runs
 * OnValueChanged, which resets all three buttons and checks the one that matches. Left, Center and
 * Right are the only values that have a button.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;

namespace Helios.DisplayConfiguration
{
    public partial class HorizontalAligmentControl : UserControl
    {


        /// <summary>
        /// No default value is given, so the property starts at default(HorizontalAlignment), which
        /// is Left. WPF does not run the callback for this default, so no button is checked until a
        /// value is actually set.
        /// </summary>
        public static readonly DependencyProperty CurrentHorizontalAlignmentProperty =
            DependencyProperty.Register(
                "CurrentHorizontalAlignment",
                typeof (HorizontalAlignment),
                typeof (HorizontalAligmentControl),
                new PropertyMetadata(new PropertyChangedCallback(OnValueChanged))
                );

        public HorizontalAligmentControl()
        {
            // In the designer this runs before InitializeComponent, so it comes before the XAML is
            // loaded.
            if (DesignerProperties.GetIsInDesignMode(this))
                App.CreateStaticResourcesForDesigner(this);

            InitializeComponent();
        }

        /// <summary>
        /// WPF calls this only when the new value differs from the old one, so setting the current
        /// value again leaves the buttons as they are.
        /// </summary>
        private static void OnValueChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var control = (HorizontalAligmentControl) obj;
            
            var newValue = (HorizontalAlignment) args.NewValue;

            // Every button is first unchecked and enabled, so the switch only has to mark the one
            // that matches.
            control.CenterButton.IsChecked = false;
            control.RightButton.IsChecked = false;
            control.LeftButton.IsChecked = false;
            control.CenterButton.IsEnabled = true;
            control.RightButton.IsEnabled = true;
            control.LeftButton.IsEnabled = true;
            // Stretch has no case here, so for it all three buttons stay unchecked and enabled.
            switch (newValue)
            {
                case  HorizontalAlignment.Left:
                    control.LeftButton.IsChecked = true;
                    control.LeftButton.IsEnabled = true;
                    break;
                case 
                    HorizontalAlignment.Right:
                    control.RightButton.IsChecked = true;
                    control.RightButton.IsEnabled = true;
                    break;
                case 
                    HorizontalAlignment.Center:
                    control.CenterButton.IsChecked = true;
                    control.CenterButton.IsEnabled = true;
                    break;
            }

           


        }

        //dependency propertu instance
        public HorizontalAlignment CurrentHorizontalAlignment
        {
            // Bindings and styles call SetValue and GetValue directly and never reach this
            // wrapper, so any logic has to live in OnValueChanged.
            get { return (HorizontalAlignment)GetValue(CurrentHorizontalAlignmentProperty); }
            set { SetValue(CurrentHorizontalAlignmentProperty, value); }
        }

        /// <summary>
        /// The handlers for the three buttons follow the same pattern and differ only in which
        /// button and value they use.
        /// </summary>
        private void LeftButton_Click(object sender, RoutedEventArgs e)
        {
            CenterButton.IsChecked = false;
            RightButton.IsChecked = false;
            CenterButton.IsEnabled = true;
            RightButton.IsEnabled = true;
            LeftButton.IsEnabled = false;
            // If Left is a new value, OnValueChanged runs during this assignment and enables
            // LeftButton again. If Left was already set, no callback runs and LeftButton stays
            // disabled.
            CurrentHorizontalAlignment = HorizontalAlignment.Left;
        }

        private void CenterButton_Click(object sender, RoutedEventArgs e)
        {
            RightButton.IsChecked = false;
            LeftButton.IsChecked = false;
            LeftButton.IsEnabled = true;
            RightButton.IsEnabled = true;
            CenterButton.IsEnabled = false;
            CurrentHorizontalAlignment = HorizontalAlignment.Center;
            
        }

        private void RightButton_Click(object sender, RoutedEventArgs e)
        {
            CenterButton.IsChecked = false;
            LeftButton.IsChecked = false;
            CenterButton.IsEnabled = true;
            LeftButton.IsEnabled = true;
            RightButton.IsEnabled = false;
            CurrentHorizontalAlignment = HorizontalAlignment.Right;
        }


        

    }
}
