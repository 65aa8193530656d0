// Stand-in for Revit's Autodesk.Revit.DB.ViewFamilyType: a view type of one view family.
namespace Autodesk.Revit.DB
{
    public partial class ViewFamilyType : ElementType
    {
        public ViewFamily ViewFamily { get; set; }
    }
}
