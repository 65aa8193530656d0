namespace TELBEZO.RET.ProjectActivityLogger
{
    using System;
    using System.Windows.Data;

    /// <summary>
    /// Compares string forms: null becomes "", so a null value matches a null or empty parameter.
    /// </summary>
    public class BooleanToStringValueConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converts the value to a check state by comparing it with the parameter.
        /// </summary>
        /// <param name="value">The value to compare.</param>
        /// <param name="targetType">The expected target type.</param>
        /// <param name="parameter">The value representing the checked state.</param>
        /// <param name="culture">Unused.</param>
        /// <returns>True if the value matches the parameter, false otherwise.</returns>
        public object Convert(object value, Type targetType, object parameter, 
                              System.Globalization.CultureInfo culture)
        {
            if (System.Convert.ToString(value).Equals(System.Convert.ToString(parameter)))
                return true;

            return false;
        }

        /// <summary>
        /// Returns the parameter if true, otherwise null.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter,
                                  System.Globalization.CultureInfo culture)
        {
            if (System.Convert.ToBoolean(value))
                return parameter;

            return null;
        }

        #endregion
    }
}
