using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;

namespace TELBEZO.CIM.DataWizard.Converters
{
	/// <summary>
	/// Maps true to Visible and false to Collapsed, so a hidden element gives up its layout space.
	/// Values that are not bool leave the target unchanged.
	/// </summary>
	internal class BooleanToVisibilityConverter : IValueConverter
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public object Convert(object value, global::System.Type targetType, object parameter, CultureInfo culture)
		{
			if (value is bool)
			{
				return (bool)value ? Visibility.Visible : Visibility.Collapsed;
			}
			return global::System.Windows.Data.Binding.DoNothing;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public object ConvertBack(object value, global::System.Type targetType, object parameter, CultureInfo culture)
		{
			// Only Visible maps back to true; Hidden and Collapsed both give false.
			if (value is global::System.Windows.Visibility)
			{
				return (Visibility)value == Visibility.Visible;
			}
			return global::System.Windows.Data.Binding.DoNothing;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BooleanToVisibilityConverter()
		{
			XI7o9RRkw1I6Plj98o.aiaawKLbNOQOxRpMCf.MEDHIDOPOJJIBKAGOBMGENKLHPOKOALMGEGP();
		}
	}
}
