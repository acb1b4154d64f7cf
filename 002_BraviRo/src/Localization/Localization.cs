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
        public static ResourceManager ResourceManager;
        public static readonly DependencyProperty LIDProperty =
            DependencyProperty.RegisterAttached("LID", typeof(string), typeof(Localization),
            new UIPropertyMetadata("false", IsEnabledChanged));

        public static string GetLID(DependencyObject element) {
            return (string)element.GetValue(LIDProperty);
        }

        public static void SetLID(DependencyObject element, string value) {
            element.SetValue(LIDProperty, value);
        }

        public static List<DependencyObject> Elements = new List<DependencyObject>();

        private static void ue_Unloaded(object sender, RoutedEventArgs e) {
            FrameworkElement ue = sender as FrameworkElement;
            if (ue != null) {
                Elements.Remove(ue);
                ue.Unloaded -= new RoutedEventHandler(ue_Unloaded);
            }
        }

        public static void SetLanguage() {
            foreach (DependencyObject elem in Elements) {
                SetResource(elem, GetLID(elem));
            }
        }

        public static void SetLanguage(CultureInfo cultureInfo) {
            Thread.CurrentThread.CurrentUICulture = cultureInfo;
            SetLanguage();
        }

        private static void IsEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            string resName = (string)e.NewValue;
            SetResource(d, resName);

            FrameworkElement element = d as FrameworkElement;
            if (element == null)
                return;

            if (!Elements.Contains(d)) {
                Elements.Add(d);
                element.Unloaded += new RoutedEventHandler(ue_Unloaded);
            }
        }

        /// <summary>
        /// Sets the resource by name, for current culture
        /// </summary>
        /// <param name="resName"></param>
        private static void SetResource(DependencyObject d, string resName) {
            string resValue = "";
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
                CheckBox button = d as CheckBox;
                button.Content = resValue;
                return;
            }

            DataGridColumn dgc = d as DataGridColumn;
            if(dgc != null) {
                dgc.Header = resValue;
                return;
            }
        }
    }
}
