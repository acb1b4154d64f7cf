/*
 * A control that mirrors three text-formatting dependency properties onto Bold, Italic and
 * Underline toggle buttons in both directions. When a property changes, its static callback sets
 * the matching button's IsChecked. When a button is checked or unchecked, its handler writes the
 * matching value back into the property. The round trip ends because WPF raises a property
 * callback only when the value actually changes: setting Bold checks the button, its handler sets
 * Bold again, and nothing further fires. Callers read and drive the chosen formatting through
 * these properties.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Helios.DisplayConfiguration
{
    public partial class FontStyleControl : UserControl
    {
        
        /// <summary>
        /// Only FontWeights.Bold counts as checked, so any other weight, such as SemiBold, leaves
        /// BoldButton unchecked.
        /// </summary>
        public static readonly DependencyProperty CurrentFontWeightProperty = DependencyProperty.Register(
              "CurrentFontWeight"
            , typeof(FontWeight)
            , typeof(FontStyleControl)
            , new PropertyMetadata(OnValueChangedFontWeight));

        public static readonly DependencyProperty CurrentFontStyleProperty = DependencyProperty.Register(
              "CurrentFontStyle"
            , typeof(FontStyle)
            , typeof(FontStyleControl)
            , new PropertyMetadata(OnValueChangedFontStyle));

        /// <summary>
        /// Null means no decoration; the unchecked handler writes null rather than an empty
        /// collection.
        /// </summary>
        public static readonly DependencyProperty CurrentTextDecorationsProperty = DependencyProperty.Register(
              "CurrentTextDecorations"
            , typeof(TextDecorationCollection)
            , typeof(FontStyleControl)
            , new PropertyMetadata(OnValueChangedTextDecorations));


        public FontStyleControl()
        {
            // This branch runs only inside the designer, before InitializeComponent loads the
            // XAML; at run time it is skipped.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                App.CreateStaticResourcesForDesigner(this);
            }
            InitializeComponent();
        }

        private static void OnValueChangedFontWeight(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            FontStyleControl control = (FontStyleControl)obj;
            FontWeight status = (FontWeight)args.NewValue;
            // FontWeight compares by weight value, so any Bold value matches.
            if (status == FontWeights.Bold)
            {
                control.BoldButton.IsChecked = true;
            }
            else
            {
                control.BoldButton.IsChecked = false;
            }
        }

        private static void OnValueChangedFontStyle(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            FontStyleControl control = (FontStyleControl)obj;
            FontStyle status = (FontStyle)args.NewValue;
            if (status == FontStyles.Italic)
            {
                control.ItalicButton.IsChecked = true;
            }
            else
            {
                control.ItalicButton.IsChecked = false;
            }
        }

        private static void OnValueChangedTextDecorations(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            FontStyleControl control = (FontStyleControl)obj;
            TextDecorationCollection status = (TextDecorationCollection)args.NewValue;
            // TextDecorationCollection is a reference type compared with ==, so only the
            // TextDecorations.Underline instance itself checks the button; a separately built
            // collection holding the same underline leaves it unchecked.
            if (status == TextDecorations.Underline)
            {
                control.UnderlineButton.IsChecked = true;
            }
            else
            {
                control.UnderlineButton.IsChecked = false;
            }
        }

        public FontWeight CurrentFontWeight
        {
            get
            {
                return (FontWeight)GetValue(CurrentFontWeightProperty);
            }
            set
            {
                SetValue(CurrentFontWeightProperty, value);
            }
        }
        public FontStyle CurrentFontStyle
        {
            get
            {
                return (FontStyle)GetValue(CurrentFontStyleProperty);
            }
            set
            {
                SetValue(CurrentFontStyleProperty, value);
            }
        }

        public TextDecorationCollection CurrentTextDecorations
        {
            get
            {
                return (TextDecorationCollection)GetValue(CurrentTextDecorationsProperty);
            }
            set
            {
                SetValue(CurrentTextDecorationsProperty, value);
            }
        }

        /// <summary>
        /// Writing the property here runs OnValueChangedFontWeight, which sets IsChecked to the
        /// value it already has, so no further Checked event follows.
        /// </summary>
        private void BoldButton_Checked(object sender, RoutedEventArgs e)
        {
            CurrentFontWeight = FontWeights.Bold;
        }

        private void BoldButton_Unchecked(object sender, RoutedEventArgs e)
        {
            CurrentFontWeight = FontWeights.Normal;
        }

        private void ItalicButton_Checked(object sender, RoutedEventArgs e)
        {
            CurrentFontStyle = FontStyles.Italic;
        }

        private void ItalicButton_Unchecked(object sender, RoutedEventArgs e)
        {
            CurrentFontStyle = FontStyles.Normal;
        }

        private void UnderlineButton_Checked(object sender, RoutedEventArgs e)
        {
            CurrentTextDecorations = TextDecorations.Underline;
        }

        private void UnderlineButton_Unchecked(object sender, RoutedEventArgs e)
        {
            CurrentTextDecorations = null;
        }
    }
}
