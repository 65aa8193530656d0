/*
 * Chooses a row style for each item: SelectedItem when the item is a SheetViewType with IsSelected
 * true, otherwise RegularItem.
 */
using TELBEZO.RET.SheetAssistant.Models;
using System.Windows;
using System.Windows.Controls;

namespace TELBEZO.RET.SheetAssistant
{
    class SheetViewItemStyleSelector : StyleSelector
    {
        public Style SelectedItem { get; set; }

        public Style RegularItem { get; set; }

        public override Style SelectStyle(object item, DependencyObject container)
        {
            SheetViewType type = item as SheetViewType;

            // Null items, and items of any other type, fall through to RegularItem.
            if ((type != null) && (type.IsSelected))
            {
                return SelectedItem;
            }

            return RegularItem;
        }
    }
}
