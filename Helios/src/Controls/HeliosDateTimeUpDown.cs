/*
 * A DateTimeUpDown that keeps its Value and text in step whenever the text changes.
 * DateTime.MinValue and empty text both become the start of 2012. Other text is parsed into a
 * date, falling back to the current Value, or to now when there is none.
 */
using System;
using Microsoft.Windows.Controls;

namespace Helios.Controls
{
    public class HeliosDateTimeUpDown : DateTimeUpDown
    {
        protected override void OnTextChanged(string previousValue, string currentValue)
        {
            if (Value == DateTime.MinValue)
            {
                // Rebuilds MinValue to the second, 0001-01-01 00:00:00; adding 2011 years gives
                // 2012-01-01 00:00:00.
                var tm = new DateTime(DateTime.MinValue.Year, DateTime.MinValue.Month, DateTime.MinValue.Day,
                                      DateTime.MinValue.Hour, DateTime.MinValue.Minute, DateTime.MinValue.Second);
                tm = tm.AddYears(2011);
                Value = tm;
            }
            if (string.IsNullOrEmpty(currentValue))
            {
                var tm = new DateTime(DateTime.MinValue.Year, DateTime.MinValue.Month, DateTime.MinValue.Day,
                              DateTime.MinValue.Hour, DateTime.MinValue.Minute, DateTime.MinValue.Second);
                tm = tm.AddYears(2011);
                Value = tm;
                // Empty text is replaced by that date's text, and the return skips parsing.
                SyncTextAndValueProperties(TextProperty, tm.ToString());
                return;
            }

            var valueNow = Value.HasValue ? Value.Value : DateTime.Now;
            var dt = DateTime.Now;
            dt = dt.AddHours(-dt.Hour);
            dt = dt.AddMinutes(-dt.Minute);
            // TryParse overwrites dt even when it fails, so the midnight value computed above is
            // always discarded; a text that is not a date keeps the value held before.
            if (!DateTime.TryParse(currentValue, out dt))
                dt = valueNow;
            // The text is rewritten from dt's ToString, so accepted input is reformatted in the
            // current culture's default format.
            SyncTextAndValueProperties(TextProperty, dt.ToString());
        }
    }
}
