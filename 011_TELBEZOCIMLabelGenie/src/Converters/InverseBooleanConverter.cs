/*
 * WPF converter that negates a bool in both directions.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Ink;

namespace TELBEZO.CIM.LabelGenie.Converters
{
	public class InverseBooleanConverter : IValueConverter
	{
		public object Convert( object value , Type targetType , object parameter , CultureInfo culture )
		{
			if ( value is bool b )
				return !b;

			// Non-bool input, including null, leaves the target unchanged instead of producing a
			// value.
			return Binding.DoNothing;
		}
		public object ConvertBack( object value , Type targetType , object parameter , CultureInfo culture )
		{
			// Negation is its own inverse, so converting back reuses Convert.
			return Convert( value , targetType , parameter , culture );
		}
	}
}
