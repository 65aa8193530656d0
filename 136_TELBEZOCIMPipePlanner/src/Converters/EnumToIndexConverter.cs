/*
 * Maps an enum to its integer value for a binding, and on the way back casts an integer to
 * WorkbookSheet.
 */
using TELBEZO.CIM.PipePlanner.Enums;
using System;
using System.Globalization;
using System.Windows.Data;

namespace TELBEZO.CIM.PipePlanner.Converters
{
    public class EnumToIndexConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToInt32(value);
        }

        /// <summary>
        /// This overload, which takes a string language, is not the IValueConverter member; it
        /// returns the index plus one, so 0 gives 1.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            return (int)value + 1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (WorkbookSheet)value;
        }
    }
}
