/*
 * Reports whether an integer index matches the choice named by the converter parameter: the first
 * fixed name matches index 0 and the second matches index 1.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace TELBEZO.CIM.PipePlanner.Converters
{
    public class RangeIndexToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // With no parameter, every index counts as a match.
            if (parameter == null) return true;

            // Because && binds tighter than ||, each name is checked only against its own index;
            // an unknown parameter, or an index of 2, gives false.
            if (parameter.ToString() == fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3290) && (int)value == 0 || parameter.ToString() == fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11262) && (int)value == 1)
            {
                return true;
            }

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
