#region Using Directives

using System;
using System.Globalization;
using System.Windows.Data;

#endregion
namespace TELBEZO.CIM.PipePlanner.Converters
{
    /// <summary>
    /// Store all Attribute Names are underscore "_" in config file so Change the underscore to space
    /// Ex: Ins._Type goes to Ins. Type
    ///      Pipe_Axial Length goes to Pipe Axial Length.
    /// </summary>
    class UnderscoreDisplayConverter : IValueConverter
    {
        #region Public Methods

        /// <summary>
        /// Replace the underscore with space and display the string
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }
            // Every underscore becomes a space, so "A__B" shows two spaces.
            return value.ToString().Replace("_", " ");
        }

        /// <summary>
        /// Do nothing for convert back function.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only: edits never write the spaced name back to the source.
            return Binding.DoNothing;
        }

        #endregion
    }
}
