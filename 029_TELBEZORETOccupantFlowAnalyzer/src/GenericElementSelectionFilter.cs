/*
 * Selection filter that lets only elements with a model category be picked and rejects every
 * reference pick.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    class GenericElementSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element e)
        {
            return e.Category != null && e.Category.CategoryType == CategoryType.Model;
        }

        public bool AllowReference(Reference e, XYZ f)
        {
            return false;
        }
    }
}
