// Stand-in for Revit's Autodesk.Revit.DB.ViewSection: a section, elevation or detail view.
namespace Autodesk.Revit.DB
{
    public partial class ViewSection : View
    {
    }
}
