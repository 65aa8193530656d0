using Autodesk.Revit.DB;

namespace TELBEZO.RET.QuickSelect
{
    /// <summary>The family and the type an element is placed from. Written from its callers.</summary>
    internal static class DashboardDSFunctions
    {
        /// <summary>The family of a family instance's type; none for other elements.</summary>
        internal static Element GetFamily(Element element) => (element as FamilyInstance)?.Symbol?.Family;

        /// <summary>The element's type; none when it has no type.</summary>
        internal static Element GetSymbol(Element element) => element.Document?.GetElement(element.GetTypeId());
    }
}
