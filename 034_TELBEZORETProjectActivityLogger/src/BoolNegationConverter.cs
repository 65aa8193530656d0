using System;
using System.Windows.Data;
using System.Globalization;

namespace TELBEZO.RET.ProjectActivityLogger
{
    /// <summary>
    /// This class accoplishes the following:
    /// 
    /// Converter that will convert bool to not bool (true=false, false=true). 
    /// Used to prohibit controls to get enabled by setting IsEnabled="{Binding SomeProgramControl, Converter={StaticResource BoolNegationConverter}}"
    /// </summary>
    public class BoolNegationConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Logical NOT conversion.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null gives false, not true as the negation of a missing value would suggest, so a
            // control stays disabled until bound.
            if (value == null)
                return false;

            return !(value is bool && (bool)value);
        }

        /// <summary>
        /// Logical NOT conversion.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Non-bool values convert back to true.
            return !(value is bool && (bool)value);
        }

        #endregion
    }
}
