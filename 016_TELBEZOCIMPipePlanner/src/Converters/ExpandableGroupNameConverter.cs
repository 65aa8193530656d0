/*
 * Passes ExpandableGroupName objects through a binding unchanged in both directions; anything else
 * becomes null when read and is ignored when written back.
 */
using System;
using System.Windows.Data;
using TELBEZO.CIM.PipePlanner.Classes;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.PipePlanner.Converters
{
    public class ExpandableGroupNameConverter : IValueConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The as cast turns null or any other type into null rather than throwing, so the
            // target then shows nothing.
            return value as ExpandableGroupName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Writes back the ExpandableGroupName. For other values DoNothing leaves the source unchanged.
            var expandableName = value as ExpandableGroupName;
            if (expandableName != null) return expandableName;

            return Binding.DoNothing;
        }
    }
}
