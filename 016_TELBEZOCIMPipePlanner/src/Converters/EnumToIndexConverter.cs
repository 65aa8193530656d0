/*
 * Binds a WorkbookSheet enum to an integer by using the member's numeric value in one direction
 * and casting the number back to WorkbookSheet in the other.
 */
using System;
using System.Windows.Data;
using TELBEZO.CIM.PipePlanner.Enums;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.PipePlanner.Converters
{
    public class EnumToIndexConverter : IValueConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Convert.ToInt32 on a boxed enum returns its underlying value, so the member with
            // value 2 gives 2.
            return System.Convert.ToInt32(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            return (int)value + 1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            return (WorkbookSheet)value;
        }
    }
}
