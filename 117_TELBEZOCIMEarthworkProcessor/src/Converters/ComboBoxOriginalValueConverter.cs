/*
 * Shows the display text of the combo box item whose handle matches the bound value. It falls back
 * to the raw value when there is no combo box, no items or no match.
 */
using TELBEZO.CIM.EarthworkProcessor.DataProvider;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;

namespace TELBEZO.CIM.EarthworkProcessor.Converters
{
    class ComboBoxOriginalValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var combo = parameter as ComboBox;
            if (combo is null || combo.ItemsSource is null) return value;

            // The value must be a boxed Handle, and SingleOrDefault throws if two LookupItems
            // share the same handle.
            var handle = (Autodesk.AutoCAD.DatabaseServices.Handle)value;
            var lookupItem = combo.ItemsSource.OfType<LookupItem>().SingleOrDefault(l => l.Handle == handle);
            if (lookupItem != null) return lookupItem.DisplayValue;

            return value;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
