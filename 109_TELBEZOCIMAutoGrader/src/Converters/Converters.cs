/*
 * WPF value converters for data binding. RoundConverter turns bound values into text rounded to a
 * precision it reads again from user or drawing settings on each call: a plain number, a
 * percentage, or a station string with a delimiter placed according to the active Civil document's
 * grading settings. SelectedItemTransferConverter clears a target when a flag turns false and
 * turns a non-null value back into true.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.Settings;

namespace TELBEZO.CIM.AutoGrader.Converters
{
    internal class RoundConverter : IValueConverter
    {
        private const string DrawingPrecisionSetting = "<drawing-precision>";
        private const string StationParameter = "<station>";
        private const string StationFormatBase = "<station-format>";
        private const string Digit = "<digit>";
        private const string StationDelimiter = "<station-delimiter>";
        private const string StationPrefix = "<station-prefix>";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                //get precision from settings
                int precision;
                int parsed;
                // If the precision text does not parse as an int, the converter falls back to two
                // places.
                if (UserSettings.Default.Precision.Equals(DrawingPrecisionSetting))
                    precision = int.TryParse(AutoGrader.GetDrawingPrecision(), out parsed) ? parsed : 2;
                else
                    precision = int.TryParse(UserSettings.Default.Precision, out parsed) ? parsed : 2;

                if (parameter != null)
                {
                    //decimal
                    if (parameter.Equals("decimal"))
                    {
                        // Stripping "%" lets text such as "5.125%" parse; with precision 2 it
                        // becomes "5.13%". If parsing fails, the stripped string is what the
                        // method returns at its end.
                        value = value.ToString().Replace("%", "");
                        double temp;
                        if (double.TryParse(value.ToString(), out temp))
                        { return Math.Round(temp, precision, MidpointRounding.AwayFromZero).ToString("F" + precision, culture) + "%"; }
                    }
                    else if (parameter.Equals(StationParameter))
                    {
                        // Digit is appended once per decimal place, so precision 3 adds it three
                        // times to the base format.
                        string format = StationFormatBase;
                        for (int i = 0; i < precision; i++)
                            format += Digit;

                        double station;
                        // When parsing fails, station stays 0 and zero is formatted.
                        double.TryParse(value.ToString(), out station);
                        string text = station.ToString(format);

                        StationDelimiterPositionType delimiterPosition = CivilApplication.ActiveDocument.Settings.GetSettings<SettingsGrading>().Station.StationDelimiterPosition.Value;
                        // At the default enum value no delimiter is inserted, and the formatted
                        // text is returned as it is.
                        if (delimiterPosition != default(StationDelimiterPositionType))
                        {
                            string delimiter = delimiterPosition.ToString().Substring(9);
                            // The enum name from its tenth character onward sets the tail length.
                            // For example, with a three-character suffix and precision 2, the tail
                            // is five characters; with precision 0, it is two.
                            int tailLength = precision == 0 ? delimiter.Length - 1 : delimiter.Length + precision;
                            if (text.Length >= tailLength)
                            {
                                string head = text.Substring(0, text.Length - tailLength);
                                string tail = text.Substring(text.Length - tailLength);
                                // An empty head is replaced with Digit so that the delimiter is
                                // never the leading character.
                                if (string.IsNullOrEmpty(head))
                                    text = Digit;
                                else
                                    text = head;
                                text = text + StationDelimiter + tail;
                            }
                            else
                            {
                                // Text shorter than the tail is left-padded with Digit. For
                                // example, text of length 3 with a tail of 5 gets two Digit
                                // characters and then StationPrefix.
                                for (int padding = tailLength - text.Length, i = 0; i < padding; i++)
                                    text = Digit + text;
                                text = StationPrefix + text;
                            }
                        }
                        return text;
                    }
                }
                else
                {
                    // Without a parameter the value is only rounded, with no suffix and no
                    // delimiter.
                    double converted;
                    if (double.TryParse(value.ToString(), out converted))
                        return Math.Round(converted, precision, MidpointRounding.AwayFromZero).ToString("F" + precision, culture);
                }
            }
            // Null input, an unrecognised parameter and unparsable text all pass through
            // unchanged.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null and empty text both become null, and any other value is passed back unchanged.
            if (value == null || string.IsNullOrEmpty(value.ToString()))
                return null;

            return value;
        }
    }

    public class SelectedItemTransferConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is bool || value is bool?) // works for both types: bool and Nullable<bool>
            {
                // Unboxing to bool? accepts a boxed bool as well as a boxed Nullable<bool>.
                bool? val = (bool?)value;
                if (val == false)
                {
                    return null;
                }
            }
            // Binding.DoNothing leaves the target untouched for true, null and any non-bool value,
            // so only false clears it.
            return Binding.DoNothing;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (targetType == typeof(bool) || targetType == typeof(bool?))
            {
                // Any non-null value maps to true, and null maps to false.
                return value != null;
            }
            return Binding.DoNothing;
        }
    }
}
