using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace Infragistics
{
	/// <summary>
	/// Base of the converters: a value converter that can also be written inline in XAML as a markup
	/// extension, which hands back the converter itself.
	/// </summary>
	public abstract class ValueConverterBase : MarkupExtension, IValueConverter
	{
		public abstract object Convert(object value, Type targetType, object parameter, CultureInfo culture);

		public abstract object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);

		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			return this;
		}
	}
}
