using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace Infragistics
{
	/// <summary>
	/// Converter used to calculate the foreground color for a solid background color.
	/// </summary>
	public class CalculatedForegroundConverter : ValueConverterBase
	{
		/// <summary>
		/// Creates an instance of the converter.
		/// </summary>
		public CalculatedForegroundConverter()
		{
		}

		/// <summary>
		/// Converts a background color into a foreground color.
		/// </summary>
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var background = ColorUtilities.ColorFromObject(value);

			// A value that cannot be read as a color yields UnsetValue, so the target property
			// falls back to its default value instead of receiving a wrong color.
			if (!background.HasValue)
				return DependencyProperty.UnsetValue;

			var foreground = ColorUtilities.CalculateForeground(background.Value);

			if (targetType == typeof(Brush))
			{
				// White and black map to the shared static brushes, so no new brush is allocated
				// for these results.
				if (foreground == Colors.White)
					return Brushes.White;

				if (foreground == Colors.Black)
					return Brushes.Black;

				// Any other color gets a new brush on each call.
				return new SolidColorBrush { Color = foreground };
			}

			return foreground;
		}

		/// <summary>
		/// Does not convert back, returns a UnsetValue.
		/// </summary>
		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return DependencyProperty.UnsetValue;
		}
	}
}
