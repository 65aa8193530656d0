/*
 * Formats numeric values to the number of decimals in Common.RoundingPrecision, using 2 when that
 * setting is not an integer; values that are not numbers pass through unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace TELBEZO.CIM.PipePlanner.Converters
{
    class RoundConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                double d;
                if (double.TryParse(value.ToString(), out d))
                {
                    int roundTo = 2;
                    int roundToValue;
                    if (int.TryParse(Common.RoundingPrecision, out roundToValue))
                    {
                        roundTo = roundToValue;
                    }
                    // AwayFromZero rounds midpoints away from zero: with precision 0, 2.5 becomes
                    // 3, where the default rounding gives 2.
                    double rounded = Math.Round(d, roundTo, MidpointRounding.AwayFromZero);
                    // The format is a fixed prefix plus the decimal count, so trailing zeros are
                    // kept, and the culture decides the decimal separator.
                    return rounded.ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11268) + roundTo.ToString(), culture);
                }
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Text emptied by the user writes null back to the source; any other value is returned
            // as entered.
            if (string.IsNullOrEmpty(value.ToString()))
                return null;
            return value;
        }
    }
}
