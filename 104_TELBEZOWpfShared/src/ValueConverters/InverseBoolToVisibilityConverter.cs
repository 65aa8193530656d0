using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace TELBEZO.Wpf.Shared.ValueConverters
{
    /// <summary>
    /// Converts Boolean true or false values to Visibility values.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(Visibility))]
    public class InverseBoolToVisibilityConverter : IValueConverter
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
            // A non-bool or null value falls through and hides the element.
            if (value is bool)
            {
                var status = (bool)value;

                // The mapping is inverted, so true collapses the element and false shows it.
                // Collapsed removes the element from layout, unlike Hidden.
                return status ? Visibility.Collapsed : Visibility.Visible;
            }

            return Visibility.Collapsed;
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
            // The input is treated as a bool rather than a Visibility. A Visibility value coming
            // back from the target is not a bool, so it always yields Collapsed.
            if (value is bool)
            {
                var status = (bool)value;

                return status ? Visibility.Visible : Visibility.Collapsed;
            }

            return Visibility.Collapsed;
        }
        #endregion IValueConverter
        #endregion Methods
    }
}
