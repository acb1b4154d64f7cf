/*
 * Lets XAML give a text element a resource key through the attached LID property, then shows the
 * matching string for the current UI culture. Setting LID writes the string at once into the
 * element's Text, Content or Header. For FrameworkElements it also records the element in Elements
 * until it unloads. SetLanguage rewrites every recorded element, so switching culture updates text
 * already on screen. ResourceManager must be assigned before any LID is set outside the designer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace BraviRo.Localization
{
    public static class Localization
    {
        /// <summary>
        /// Lookup source for every key; it has no default value.
        /// </summary>
        public static ResourceManager ResourceManager;
        public static readonly DependencyProperty LIDProperty =
            DependencyProperty.RegisterAttached("LID", typeof(string), typeof(Localization),
            new UIPropertyMetadata("false", OnLIDChanged));

        public static string GetLID(DependencyObject element) {
            return (string)element.GetValue(LIDProperty);
        }

        public static void SetLID(DependencyObject element, string value) {
            element.SetValue(LIDProperty, value);
        }

        /// <summary>
        /// Recorded FrameworkElements that SetLanguage refreshes; each one is removed when it
        /// raises Unloaded.
        /// </summary>
        public static List<DependencyObject> Elements = new List<DependencyObject>();

        private static void Element_Unloaded(object sender, RoutedEventArgs e) {
            FrameworkElement element = sender as FrameworkElement;
            if (element != null) {
                Elements.Remove(element);
                // Detaching here pairs with the single subscription made in OnLIDChanged.
                element.Unloaded -= new RoutedEventHandler(Element_Unloaded);
            }
        }

        public static void SetLanguage() {
            foreach (DependencyObject elem in Elements) {
                SetResource(elem, GetLID(elem));
            }
        }

        public static void SetLanguage(CultureInfo cultureInfo) {
            // GetString without a culture argument uses the thread's CurrentUICulture, so the
            // culture must be set before the texts are rewritten.
            Thread.CurrentThread.CurrentUICulture = cultureInfo;
            SetLanguage();
        }

        private static void OnLIDChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            string resName = (string)e.NewValue;
            SetResource(d, resName);

            FrameworkElement element = d as FrameworkElement;
            if (element == null)
                return;

            // The Contains check keeps a later LID change from adding the element again or
            // subscribing Unloaded twice.
            if (!Elements.Contains(d)) {
                Elements.Add(d);
                element.Unloaded += new RoutedEventHandler(Element_Unloaded);
            }
        }

        /// <summary>
        /// Sets the resource by name, for current culture
        /// </summary>
        /// <param name="resName"></param>
        private static void SetResource(DependencyObject d, string resName) {
            string resValue = "";
            // In the designer the key is shown in brackets, e.g. LID "Save" shows "[Save]", and
            // ResourceManager is not needed.
            if (DesignerProperties.GetIsInDesignMode(d)) {
                resValue = "[" + resName + "]";
            }
            else {
                resValue = ResourceManager.GetString(resName);
            }

            //We first check for a TextBlock
            if (d is TextBlock) {
                TextBlock textBlock = d as TextBlock;
                textBlock.Text = resValue;
                return;
            }

            //Then we check for a Label
            if (d is Label) {
                Label label = d as Label;
                label.Content = resValue;
                return;
            }

            //Then we check for a Button
            if (d is Button) {
                Button button = d as Button;
                button.Content = resValue;
                return;
            }

            //Then we check for a CheckBox
            if (d is CheckBox) {
                CheckBox checkBox = d as CheckBox;
                checkBox.Content = resValue;
                return;
            }

            // A DataGridColumn gets the text as its Header; elements of none of the checked types
            // are left unchanged, and the first matching check returns.
            DataGridColumn dgc = d as DataGridColumn;
            if(dgc != null) {
                dgc.Header = resValue;
                return;
            }
        }
    }
}
