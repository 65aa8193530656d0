// Stand-in for Revit's Autodesk.Revit.DB.GenericForm: a solid or void form of a family: its subcategory and visibility.
namespace Autodesk.Revit.DB
{
    public class GenericForm : Element
    {
        public bool IsSolid { get; set; } = true;

        public ElementId SubcategoryId { get; set; } = ElementId.InvalidElementId;

        public Category Subcategory => SubcategoryId == ElementId.InvalidElementId ? null : Category.GetCategory(Document, SubcategoryId);

        /// <summary>In which views the element shows, as written in the document file (shown everywhere when absent).</summary>
        public FamilyElementVisibility Visibility { get; set; }

        public FamilyElementVisibility GetVisibility() => Visibility;
    }
}
