/*
 * Lets ExpandableGroupName objects pass through a binding in both directions and screens out any
 * other value.
 */
using TELBEZO.CIM.PipePlanner.Classes;
using System;
using System.Globalization;
using System.Windows.Data;

namespace TELBEZO.CIM.PipePlanner.Converters
{
    public class ExpandableGroupNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any other value, null included, reaches the target as null.
            if (value is ExpandableGroupName)
            {
                // The object itself is returned, not a copy, so the target shares the source's
                // instance.
                return value as ExpandableGroupName;
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // On the way back the ExpandableGroupName is written to the source; other values leave the
            // source unchanged.
            if (value is ExpandableGroupName ExpandableGroupNameValue)
            {
                return ExpandableGroupNameValue;
            }
            return Binding.DoNothing;
        }
    }
}
