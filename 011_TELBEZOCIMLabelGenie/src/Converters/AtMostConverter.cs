/*
 * WPF one-way converter that tells whether a numeric value is less than or equal to the converter
 * parameter.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace TELBEZO.CIM.LabelGenie.Converters
{
    internal class AtMostConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object param, CultureInfo culture) 
        {
            // Both sides are parsed with the current thread culture. For example, value 3 and
            // parameter "5" give true, and 5 and "5" also give true.
            return double.Parse(value.ToString()) <= double.Parse(param.ToString());
        }

        public object ConvertBack(object value, Type targetType, object param, CultureInfo culture)
        {
            throw new InvalidOperationException("AtMostConverter can only be used OneWay.");
        }
    }
}
