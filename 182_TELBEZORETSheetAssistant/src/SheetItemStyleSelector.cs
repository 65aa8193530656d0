/*
 * Chooses a row style for each item: SelectedItem when the item is a SheetType with IsSelected
 * true, otherwise RegularItem.
 */
using TELBEZO.RET.SheetAssistant.Models;
using System.Windows;
using System.Windows.Controls;

namespace TELBEZO.RET.SheetAssistant
{
    class SheetItemStyleSelector : StyleSelector
    {
        public Style SelectedItem { get; set; }

        public Style RegularItem { get; set; }

        public override Style SelectStyle(object item, DependencyObject container)
        {
            SheetType type = item as SheetType;

            // Null items, and items of any other type, fall through to RegularItem.
            if ((type != null) && (type.IsSelected))
            {
                return SelectedItem;
            }

            return RegularItem;
        }

    }
}
