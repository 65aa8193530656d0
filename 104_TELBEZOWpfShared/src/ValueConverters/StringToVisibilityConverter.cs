using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace TELBEZO.Wpf.Shared.ValueConverters
{
    /// <summary>
    /// Converts string values to Visibility values.
    /// </summary>
    [ValueConversion(typeof(string), typeof(Visibility))]
    public class StringToVisibilityConverter : IValueConverter
    {
        #region Methods

        #region IValueConverter

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-string value becomes null through the as cast and is therefore treated like
            // empty text.
            var text = value as string;

            //Checking to see if text has data
            return text != null && string.IsNullOrWhiteSpace(text) == false ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // DoNothing leaves the source unchanged, so a TwoWay binding never writes a Visibility
            // back into the string.
            return Binding.DoNothing;
        }
        #endregion IValueConverter
        #endregion Methods
    }
}
