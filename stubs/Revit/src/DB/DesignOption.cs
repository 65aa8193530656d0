// Stand-in for Revit's Autodesk.Revit.DB.DesignOption: a design option of the document.
namespace Autodesk.Revit.DB
{
    public partial class DesignOption : Element
    {
    }
}
