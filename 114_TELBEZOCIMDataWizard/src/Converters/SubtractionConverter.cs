using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Data;

namespace TELBEZO.CIM.DataWizard.Converters
{
	/// <summary>
	/// Subtracts the numeric ConverterParameter from a double, such as 200 with "15" giving 185. A
	/// null parameter or non-double value throws.
	/// </summary>
	[ValueConversion(typeof(double), typeof(double))]
	internal class SubtractionConverter : IValueConverter
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public object Convert(object value, global::System.Type targetType, object parameter, CultureInfo culture)
		{
			// double.Parse uses the current thread culture here, not the culture argument.
			return (double)value - double.Parse(parameter.ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public object ConvertBack(object value, global::System.Type targetType, object parameter, CultureInfo culture)
		{
			return (double)value + double.Parse(parameter.ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SubtractionConverter()
		{
			XI7o9RRkw1I6Plj98o.aiaawKLbNOQOxRpMCf.MEDHIDOPOJJIBKAGOBMGENKLHPOKOALMGEGP();
		}
	}
}
