/*
 * Wraps an OverridePart in a view-model wrapper for display and unwraps it when the binding writes
 * back.
 */
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.CIM.LabelGenie.ViewModels;
using System;
using System.Globalization;
using System.Windows.Data;

namespace TELBEZO.CIM.LabelGenie.Converters
{
    internal class OverridePartWrapperConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object param, CultureInfo culture)
        {
            return OverridePartWrapper.Create(value as OverridePart);
        }

        public object ConvertBack(object value, Type targetType, object param, CultureInfo culture)
        {
            // Any value that is not an OverridePartWrapper, including null, converts back to null.
            return (value as OverridePartWrapper)?.OverridePart;
        }
    }
}
