/*
 * Shows a value's text with one fixed substring replaced by another, and writes nothing back to
 * the source.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace TELBEZO.CIM.PipePlanner.Converters
{
    class UnderscoreDisplayConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null stays null; any other value goes through ToString first, so values that are not
            // strings display as text.
            if (value == null)
                return null;
            return value.ToString().Replace(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10068), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11274));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // DoNothing leaves the source as it was, so edits made through this binding are not
            // stored.
            return Binding.DoNothing;
        }
    }
}
