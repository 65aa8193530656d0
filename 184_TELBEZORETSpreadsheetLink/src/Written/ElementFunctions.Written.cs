// ElementFunctions' members under the names the import calls them by: whether new items of a category can be placed
// (the categories GetElement creates), a new element from a sheet's row (GetElement), an element type matched by a
// cell's text (GetRevitElementFromLinkTextPositionValue), a type change (SetElementType), and Revit's views refreshed.
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class ElementFunctions
    {
        internal static bool CanItemsOfThisCategoryBePlacedInAModel(Category category) => IsSupportedCategory(category);

        internal static Element CreateNewElementFromExcelInsert(Category category, Document document, Transaction transaction, string value, int typeId, out string syncData)
            => GetElement(category, document, transaction, value, typeId, out syncData);

        internal static Element FindMatchingElementForSchedule(string value, Document document, BuiltInCategory category, IEnumerable<Family> families, IEnumerable<ElementType> elementTypes)
            => GetRevitElementFromLinkTextPositionValue(value, document, category, families, elementTypes);

        internal static void ChangeElementType(Element element, Element newType, Transaction transaction) => SetElementType(element, newType, transaction);

        /// <summary>Redraws Revit's active view and lets the window handle its pending messages.</summary>
        internal static void RefreshApplicationViewsAndDoEvents()
        {
            Common.CommandData?.Application?.ActiveUIDocument?.RefreshActiveView();
            System.Windows.Forms.Application.DoEvents();
        }
    }
}
