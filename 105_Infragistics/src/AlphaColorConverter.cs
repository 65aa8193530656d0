using System;
using System.Linq;
using System.Globalization;

namespace Infragistics
{
	using System.Windows.Media;

	/// <summary>
	/// Converter used to modify the alpha percent of a color.
	/// </summary>
	public class AlphaColorConverter : ValueConverterBase
	{
		/// <summary>
		/// Returns or sets the opacity value used to modify the alpha channel of the color.
		/// </summary>
		public double Opacity { get; set; }

		/// <summary>
		/// Creates an instance of the converter.
		/// </summary>
		public AlphaColorConverter()
		{
		}

		/// <summary>
		/// Converts a given color using the opacity.
		/// </summary>
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var input = ColorUtilities.ColorFromObject(value);

			if (!input.HasValue)
				return System.Windows.DependencyProperty.UnsetValue;

			// Alpha is scaled by Opacity and clamped to 0..255 before the byte cast, so negative
			// or large factors cannot wrap around. For example, alpha 200 with Opacity 0.5 gives
			// 100, and with Opacity 2 it gives 255.
			var result = Color.FromArgb((byte)CoreUtilities.Clamp(input.Value.A * Opacity, 0d, 255d),
				input.Value.R,
				input.Value.G,
				input.Value.B);

			// Only an exact Brush target type gets a brush. Any other target type receives the
			// Color.
			if (targetType == typeof(Brush))
				return new SolidColorBrush { Color = result };

			return result;
		}

		/// <summary>
		/// Does not convert back a color from an alpha version.
		/// </summary>
		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return System.Windows.DependencyProperty.UnsetValue;
		}
	}
}
