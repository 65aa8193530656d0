// Stand-in for Revit's Autodesk.Revit.DB.Element (members RevisionManager calls): whether the element is hidden in a view.
namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        public bool IsHidden(View view) => view != null && view.HiddenElementIds.Contains(Id);
    }
}
