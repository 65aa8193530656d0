using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Data;

namespace TELBEZO.CIM.DataWizard.Converters
{
	/// <summary>
	/// Checks a radio button when the bound value equals its ConverterParameter. A null value
	/// leaves the button state unchanged.
	/// </summary>
	internal class RadioButtonConverter : IValueConverter
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public object Convert(object value, global::System.Type targetType, object parameter, CultureInfo culture)
		{
			bool? flag = (value != null) ? new bool?(value.Equals(parameter)) : default(bool?);
			if (!flag.HasValue)
			{
				return global::System.Windows.Data.Binding.DoNothing;
			}
			return flag.GetValueOrDefault();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public object ConvertBack(object value, global::System.Type targetType, object parameter, CultureInfo culture)
		{
			// Unchecking returns DoNothing, so only the newly checked button writes its parameter
			// back to the source.
			if (value != null && value.Equals(true))
			{
				return parameter;
			}
			return global::System.Windows.Data.Binding.DoNothing;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RadioButtonConverter()
		{
			XI7o9RRkw1I6Plj98o.aiaawKLbNOQOxRpMCf.MEDHIDOPOJJIBKAGOBMGENKLHPOKOALMGEGP();
		}
	}
}
