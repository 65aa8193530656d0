// Stand-in for Revit's Autodesk.Revit.DB.ReferencePoint: a reference point and its visibility.
namespace Autodesk.Revit.DB
{
    public partial class ReferencePoint : Element
    {
        /// <summary>In which views the element shows, as written in the document file (shown everywhere when absent).</summary>
        public FamilyElementVisibility Visibility { get; set; }

        public FamilyElementVisibility GetVisibility() => Visibility;
    }
}
