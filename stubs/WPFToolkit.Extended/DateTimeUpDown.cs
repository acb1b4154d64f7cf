// Stand-in for WPFToolkit.Extended's DateTimeUpDown: a date and time box whose Text and Value
// are kept in step (Text parsed into Value, Value written back as Text in the current culture's
// general format). The template in Themes/Generic.xaml edits Text through a TextBox.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace Microsoft.Windows.Controls
{
    public class DateTimeUpDown : Control
    {
        /// <summary>
        /// True while SyncTextAndValueProperties writes Text and Value, so its own writes are not
        /// taken for edits.
        /// </summary>
        private bool _isSyncing;

        static DateTimeUpDown()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DateTimeUpDown), new FrameworkPropertyMetadata(typeof(DateTimeUpDown)));
        }

        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(DateTimeUpDown),
                new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnTextPropertyChanged));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(DateTime?), typeof(DateTimeUpDown),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValuePropertyChanged));

        public DateTime? Value
        {
            get { return (DateTime?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        private static void OnTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var upDown = (DateTimeUpDown)d;
            if (!upDown._isSyncing)
                upDown.OnTextChanged((string)e.OldValue, (string)e.NewValue);
        }

        private static void OnValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DateTimeUpDown)d).SyncTextAndValueProperties(ValueProperty, null);
        }

        /// <summary>
        /// Called when Text is changed from outside (typing, binding, code).
        /// </summary>
        protected virtual void OnTextChanged(string previousValue, string currentValue)
        {
            SyncTextAndValueProperties(TextProperty, currentValue);
        }

        /// <summary>
        /// Brings Text and Value into step after <paramref name="p"/> changed. For TextProperty,
        /// <paramref name="text"/> is parsed into Value: empty text clears Value, text that is no
        /// date leaves Value as it was. Then Text is rewritten from Value (empty when Value is
        /// null).
        /// </summary>
        protected void SyncTextAndValueProperties(DependencyProperty p, string text)
        {
            if (_isSyncing)
                return;

            _isSyncing = true;
            try
            {
                if (p == TextProperty)
                {
                    DateTime parsed;
                    if (string.IsNullOrEmpty(text))
                        Value = null;
                    else if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out parsed))
                        Value = parsed;
                }

                Text = Value.HasValue ? Value.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
            }
            finally
            {
                _isSyncing = false;
            }
        }
    }
}
