// Stand-in for Revit's Autodesk.Revit.UI.UIDocument (members RevisionManager calls): showing one element.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public partial class UIDocument
    {
        public void ShowElements(Element element) => ShowElements(element.Id);
    }
}
