/*
 * Formats numbers for display, rounding half away from zero to a precision from user settings and
 * optionally scaling by the document unit ratio. A value that is null, "N/A" or not parseable as a
 * double is returned unchanged. ConvertBack turns empty text into null and otherwise returns the
 * value as given.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace TELBEZO.CIM.EarthworkProcessor.Converters
{
    class RoundConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && !value.Equals("N/A"))
            {
                if (double.TryParse(value.ToString(), out double result))
                {
                    // When the setting equals the Default constant, the precision comes from the
                    // processor default; otherwise it comes from the setting itself. Any text that
                    // fails int parsing falls back to 2.
                    int roundingPrecision = UserSettings.Instance.EarthworkProcessorSettings.Precision.Equals(Constants.Settings.Default) ?
                                            (int.TryParse(EarthworkProcessor.DefaultPrecision, out int fallbackPrecision) ? fallbackPrecision :  2) :
                                            (int.TryParse(UserSettings.Instance.EarthworkProcessorSettings.Precision, out int precision) ? precision : 2);

                    double convertRatio = 1.0;
                    if (parameter != null)
                    {
                        if (parameter.Equals(Constants.Converters.Elevation))
                        {
                            convertRatio = EarthworkProcessor.DocumentUnitConvertRatio;
                        }
                        else if (parameter.Equals(Constants.Converters.Length))
                        {
                            convertRatio = EarthworkProcessor.DocumentUnitConvertRatio;
                            // Length drops the minus sign and appends a marker instead: -1.25 with
                            // ratio 1 and precision 1 rounds Abs(-1.25) to 1.3 and appends "(-)".
                            // Zero gets "(+)".
                            string sign = result < 0 ? "(-)" : "(+)";
                            return Math.Round(Math.Abs(result * convertRatio), roundingPrecision, MidpointRounding.AwayFromZero).ToString(Constants.Converters.NumberFormatBase + roundingPrecision, culture) + sign;
                        }
                    }
                    return Math.Round(result * convertRatio, roundingPrecision, MidpointRounding.AwayFromZero).ToString(Constants.Converters.NumberFormatBase + roundingPrecision, culture);
                }
            }
            return value;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (string.IsNullOrEmpty(value.ToString()))
            {
                return null;
            }
            return value;
        }
    }
}
