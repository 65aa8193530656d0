// Stand-in for Revit's Autodesk.Revit.DB.ModelText: model text of a family: its subcategory and visibility.
namespace Autodesk.Revit.DB
{
    public class ModelText : Element
    {
        public ElementId SubcategoryId { get; set; } = ElementId.InvalidElementId;

        public Category Subcategory => SubcategoryId == ElementId.InvalidElementId ? null : Category.GetCategory(Document, SubcategoryId);

        /// <summary>In which views the element shows, as written in the document file (shown everywhere when absent).</summary>
        public FamilyElementVisibility Visibility { get; set; }

        public FamilyElementVisibility GetVisibility() => Visibility;
    }
}
