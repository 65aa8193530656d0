// Stand-in for Revit's Autodesk.Revit.DB.WallType: a type of wall.
namespace Autodesk.Revit.DB
{
    public partial class WallType : HostObjAttributes
    {
    }
}
