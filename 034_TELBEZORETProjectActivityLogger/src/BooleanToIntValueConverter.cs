/*
 * Maps an integer to a check state. Convert is true when the bound number's absolute value equals
 * the parameter, so -2 and 2 both match parameter 2. ConvertBack returns the parameter when
 * checked, otherwise null.
 */
namespace TELBEZO.RET.ProjectActivityLogger
{
    using System;
    using System.Windows.Data;

    public class BooleanToIntValueConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter,
                              System.Globalization.CultureInfo culture)
        {
            if (Math.Abs(System.Convert.ToInt32(value)).Equals(System.Convert.ToInt32(parameter)))
                return true;

            return false;
        }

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
