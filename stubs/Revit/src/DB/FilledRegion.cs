// Stand-in for Revit's Autodesk.Revit.DB.FilledRegion: a filled region drawn in a view.
namespace Autodesk.Revit.DB
{
    public class FilledRegion : Element
    {
    }
}
