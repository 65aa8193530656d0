/*
 * Binds a group of radio buttons to one enum property, where each button passes its own enum value
 * as the parameter.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace TELBEZO.CIM.LabelGenie.Converters
{
    internal class EnumRadioButtonConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object param, CultureInfo culture)
        {
            // A null source leaves every button unchecked.
            return value?.Equals(param) ?? false;
        }

        public object ConvertBack(object value, Type targetType, object param, CultureInfo culture)
        {
            // Unchecking a button returns DoNothing, so the source keeps the value written by the
            // newly checked button.
            if (value is bool && (bool)value == true)
                return param;
            return Binding.DoNothing;
        }
    }
}
