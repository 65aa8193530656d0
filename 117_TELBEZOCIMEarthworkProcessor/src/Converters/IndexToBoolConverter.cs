/*
 * Maps an integer to whether it is positive, so 1 gives true while 0 and -1 give false. A value
 * that is not a boxed int throws on the cast, and converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace TELBEZO.CIM.EarthworkProcessor.Converters
{
    class IndexToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if ((int)value > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
