using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace TELBEZO.RET.QuickSelect
{
    /// <summary>Finds the elements of a search and sets the selection. Written from its callers.</summary>
    internal static class ElementFunctions
    {
        private static string CacheKey(SelectionScope scope, BuiltInCategory category) => (int)scope + "|" + (int)category;

        /// <summary>
        /// The placed elements (no types) of the category in the scope: the whole project, the active view or the
        /// current selection; INVALID takes every category. A list kept in the cache for the project or the view and
        /// that category is used as it is; the current selection changes as sets are applied, so it is always read.
        /// </summary>
        internal static List<Element> GetElements(UIDocument uiDocument, SelectionScope scope, BuiltInCategory category, Dictionary<string, List<Element>> cache)
        {
            if (cache != null && scope != SelectionScope.CurrentSelection && cache.TryGetValue(CacheKey(scope, category), out List<Element> cached)) return cached;
            Document document = uiDocument.Document;
            FilteredElementCollector collector;
            switch (scope)
            {
                case SelectionScope.ActiveView:
                    collector = new FilteredElementCollector(document, document.ActiveView.Id);
                    break;
                case SelectionScope.CurrentSelection:
                    collector = new FilteredElementCollector(document, uiDocument.Selection.GetElementIds());
                    break;
                default:
                    collector = new FilteredElementCollector(document);
                    break;
            }
            collector.WhereElementIsNotElementType();
            if (category != BuiltInCategory.INVALID) collector.OfCategory(category);
            return collector.ToElements().ToList();
        }

        /// <summary>Keeps the elements found for that scope and category in the cache.</summary>
        internal static void UpdateValueToElementsMap(SelectionScope scope, BuiltInCategory category, List<Element> elements, Dictionary<string, List<Element>> cache)
        {
            cache[CacheKey(scope, category)] = elements;
        }

        /// <summary>The elements whose parameter (of the instance, or of its type) passes the comparison.</summary>
        internal static IEnumerable<Element> PushElementsThroughValueFilter(IEnumerable<Element> elements, int builtInParameterId, bool isInstanceParameter,
            ComparisonOperator? comparisonOperator, bool matchCase, string valueAsString, decimal? valueInSystemUnit, Document document)
        {
            foreach (Element element in elements)
            {
                Parameter parameter = ParameterFunctions.GetParameter(element, builtInParameterId, null, isInstanceParameter, document);
                if (parameter != null && ParameterFunctions.Matches(parameter, comparisonOperator ?? ComparisonOperator.Invalid, matchCase, valueAsString, valueInSystemUnit))
                {
                    yield return element;
                }
            }
        }

        internal static void SetSelection(UIDocument uiDocument, ICollection<ElementId> elementIds) => uiDocument.Selection.SetElementIds(elementIds);

        internal static string GetCategoryName(BuiltInCategory category) => category == BuiltInCategory.INVALID ? "None" : LabelUtils.GetLabelFor(category);
    }
}
