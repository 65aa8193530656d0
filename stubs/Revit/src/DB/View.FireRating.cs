// Stand-in for Revit's Autodesk.Revit.DB.View (members FireRating calls): the categories hidden in the view, as written
// in the document file.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class View
    {
        public List<ElementId> HiddenCategoryIds { get; set; } = new List<ElementId>();

        public bool ShouldSerializeHiddenCategoryIds() => HiddenCategoryIds.Count > 0;

        public bool GetCategoryHidden(ElementId categoryId) => HiddenCategoryIds.Contains(categoryId);
    }
}
