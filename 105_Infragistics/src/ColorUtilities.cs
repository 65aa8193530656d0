using System.Windows.Media;

namespace Infragistics
{
	/// <summary>
	/// Color helpers of the converters.
	/// </summary>
	public static class ColorUtilities
	{
		/// <summary>
		/// Reads a color from a Color, a SolidColorBrush, or a text such as "Red" or "#FF102030";
		/// anything else gives null.
		/// </summary>
		public static Color? ColorFromObject(object value)
		{
			if (value is Color)
				return (Color)value;

			var brush = value as SolidColorBrush;
			if (brush != null)
				return brush.Color;

			var text = value as string;
			if (!string.IsNullOrWhiteSpace(text))
			{
				try
				{
					return (Color)ColorConverter.ConvertFromString(text.Trim());
				}
				catch (System.FormatException)
				{
					return null;
				}
			}

			return null;
		}

		/// <summary>
		/// Returns black for a light background and white for a dark one, by the background's
		/// perceived brightness (ITU-R BT.601 weights).
		/// </summary>
		public static Color CalculateForeground(Color background)
		{
			double brightness = (background.R * 299d + background.G * 587d + background.B * 114d) / 1000d;

			return brightness >= 128d ? Colors.Black : Colors.White;
		}
	}
}
