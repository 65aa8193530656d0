// Stand-in for Revit's Autodesk.Revit.DB.ViewFamilyType (members InvisibilityAdvisor calls): a copy of the type under another name.
namespace Autodesk.Revit.DB
{
    public partial class ViewFamilyType
    {
        public ElementType Duplicate(string name) => Document.Add(new ViewFamilyType { Name = name, ViewFamily = ViewFamily, FamilyName = FamilyName });
    }
}
