using System;
using System.Globalization;
using System.Windows.Data;

namespace TELBEZO.Wpf.Shared.ValueConverters
{
    /// <summary>
    /// Class InverseBoolConverter.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(bool))]
    public class InverseBoolConverter : IValueConverter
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
        /// <returns>A converted value. If the method returns <c>null</c>, the valid <c>null</c> value is used.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed bool is inverted. Null or any other type throws, so a binding whose
            // source can be null or unset will fail here instead of falling back.
            if (value is bool)
            {
                var status = (bool)value;

                return !status;
            }

            // The exception is raised on the UI thread during binding, so a non-bool source
            // surfaces as a binding error at runtime.
            throw new InvalidOperationException("The target must be a boolean");
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value. If the method returns <c>null</c>, the valid <c>null</c> value is used.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The reverse step is the same negation, so the converter is symmetric and works with
            // TwoWay bindings; true returns false, which converts back to true.
            if (value is bool)
            {
                var status = (bool)value;

                return !status;
            }

            throw new InvalidOperationException("The target must be a boolean");
        }
        #endregion IValueConverter
        #endregion Methods
    }
}
