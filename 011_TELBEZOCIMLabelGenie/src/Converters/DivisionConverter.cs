/*
 * WPF converter that divides a numeric source by the parameter and multiplies on the way back.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace TELBEZO.CIM.LabelGenie.Converters
{
    internal class DivisionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object param, CultureInfo culture)
        {
            // For example, 10 with parameter "4" gives 2.5, and ConvertBack turns 2.5 back into
            // 10. Because this is double arithmetic, a zero parameter gives infinity rather than
            // an exception.
            return double.Parse(value.ToString()) / double.Parse(param.ToString());
        }

        public object ConvertBack(object value, Type targetType, object param, CultureInfo culture)
        {
            return double.Parse(value.ToString()) * double.Parse(param.ToString());
        }
    }
}
