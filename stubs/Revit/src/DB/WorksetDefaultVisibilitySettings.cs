// Stand-in for Revit's Autodesk.Revit.DB.WorksetDefaultVisibilitySettings: the document's default workset visibility settings element.
namespace Autodesk.Revit.DB
{
    public partial class WorksetDefaultVisibilitySettings : Element
    {
    }
}
