using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;


namespace TELBEZO.RET.ProjectActivityLogger
{
    /// <summary>
    /// Converts true -> visible, false -> collapsed and vice versa.
    /// </summary>
    public class BooleanVisibilityConverter : IValueConverter
    {
        //Convert bool to visibility
        public object Convert(object value, Type targetType, object parameter, CultureInfo language)
        {
            // Non-bool values, including null, collapse.
            return value is bool && (bool)value ? Visibility.Visible : Visibility.Collapsed;
        }

        //Convert back visibility to bool
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo language)
        {
            return value is Visibility && (Visibility)value == Visibility.Visible;
        }
    }
}
