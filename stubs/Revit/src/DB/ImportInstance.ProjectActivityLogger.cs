// Stand-in for Revit's Autodesk.Revit.DB.ImportInstance: a placed CAD import or link.
namespace Autodesk.Revit.DB
{
    public partial class ImportInstance : Element
    {
    }
}
