/*
 * Chooses one of two styles, set through the selector's properties, for each sheet or sheet view
 * item according to its IsSelected flag.
 */
using System.Windows;
using System.Windows.Controls;
using TELBEZO.RET.SheetAssistant.Models;

namespace TELBEZO.RET.SheetAssistant
{
    internal class SheetItemStyleSelector : StyleSelector
    {
        public Style SelectedSheetStyle { get; set; }

        public Style UnselectedSheetStyle { get; set; }

        public override Style SelectStyle(object item, DependencyObject container)
        {
            var sheet = item as SheetType;

            // Anything that is not a SheetType, including null, gets the unselected style.
            return sheet?.IsSelected == true ? SelectedSheetStyle : UnselectedSheetStyle;
        }
    }

    internal class SheetViewItemStyleSelector : StyleSelector
    {
        public Style SelectedSheetViewStyle {  get; set; }

        public Style UnselectedSheetViewStyle {  get; set; }

        public override Style SelectStyle(object item, DependencyObject container)
        {
            // A null item passes this cast and gets the unselected style from the check below,
            // while an item of another type throws here.
            var sheetView = (SheetViewType)item;

            return item != null && sheetView.IsSelected ? SelectedSheetViewStyle : UnselectedSheetViewStyle;
        }
    }
}
