#region Using Directives

using System;
using System.Windows.Data;
using System.Globalization;

#endregion
namespace TELBEZO.CIM.PipePlanner.Converters
{
    /// <summary>
    /// Shows numbers with a fixed count of decimals from the configured setting; non-numeric values
    /// pass through unchanged.
    /// </summary>
    class RoundConverter : IValueConverter
    {
        #region Public Methods

        /// <summary>
        /// Rounds a numeric value to the configured number of decimals (2 by default).
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                string roundValueStr = Common.PressureNetwork_Round_Toolchange;

                double roundValue;

                if (double.TryParse(value.ToString(), out roundValue))
                {
                    // Falls back to 2 when the setting is missing or not an integer.
                    int roundDecimalValue = 2;

                     int tempRoundDecimalValue;

                     if (int.TryParse(roundValueStr, out tempRoundDecimalValue))
                      {
                        roundDecimalValue = tempRoundDecimalValue;
                      }

                    // Midpoint rounds away from zero and the "F" format keeps trailing zeros, so
                    // 2.345 with 2 decimals shows "2.35" and 3 shows "3.00".
                    return Math.Round(roundValue, roundDecimalValue, MidpointRounding.AwayFromZero).ToString("F" + roundDecimalValue, culture);
                }
            }

            return value;
        }

        /// <summary>
        /// Returns null for an empty value, otherwise the value unchanged.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Empty text maps to null so a cleared cell stores no value instead of an empty
            // string.
            if (string.IsNullOrEmpty(value.ToString()))
            {
                return null;
            }
            return value;
        }


        #endregion
    }
}
