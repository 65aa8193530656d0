/*
 * Maps enum values to their underlying numbers and numbers back to enum members for WPF bindings,
 * picking the direction from the types involved, so both interface methods can share one body.
 */
using System;
using System.Windows.Data;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.PipePlanner.Converters
{
    public class BidirectionalEnumAndNumberConverter : IValueConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return null;
            // Value is number, target is enum
            if (targetType.IsEnum)
                return Enum.ToObject(targetType, value);

            // Value is enum, target is number
            if (value.GetType().IsEnum)
                return System.Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()));

            // Null is returned when neither side is an enum, for example a string bound to an int
            // property.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Reusing Convert works because the branch is chosen by targetType and the value's
            // type, not by direction.
            return Convert(value, targetType, parameter, culture);
        }
    }
}
