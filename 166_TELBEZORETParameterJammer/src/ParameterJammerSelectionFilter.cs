/*
 * Limits interactive picking to editable family instances in chosen categories. The category ids
 * come from either a specification file in the dashboard database or a list of category names.
 */
using TELBEZO.Revit.DashboardData;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace TELBEZO.RET.ParameterJammer
{
    class ParameterJammerSelectionFilter : ISelectionFilter
    {
        /// <summary>
        /// Built once by either constructor and then searched for every element the user hovers.
        /// </summary>
        List<ElementId> _categoryIds;

        public ParameterJammerSelectionFilter(DashboardDS database, string specificationFile)
        {
            _categoryIds = new List<ElementId>();
            _categoryIds = RevitScheduleFunctions.GetCategoryIdsFromSpecificationFile(database, specificationFile);
        }
        public ParameterJammerSelectionFilter(Document doc, List<string> categoryNames)
        {
            _categoryIds = new List<ElementId>();
            _categoryIds = RevitScheduleFunctions.GetCategoryIdsFromCategoryNames(doc, categoryNames);
        }

        /// <summary>
        /// The null category test runs first so Category.Id is never read on an element that has no
        /// category, and the type test comes before the cast.
        /// </summary>
        public bool AllowElement(Element element)
        {

            //Allow any FamilyInstance except System Families
            //which can be loaded into (that is to say, changed in) the project
            return element.Category != null && element is FamilyInstance && _categoryIds.Contains(element.Category.Id) && ((FamilyInstance)element).Symbol.Family.IsEditable;
        }

        public bool AllowReference(Autodesk.Revit.DB.Reference reference, Autodesk.Revit.DB.XYZ position)
        {
            // Refusing every reference means only whole elements can be picked, never faces or
            // edges.
            return false;
        }

    }
}
