// Stand-in for Autodesk.Civil.DatabaseServices.PointGroup.
namespace Autodesk.Civil.DatabaseServices
{
    public class PointGroup : Autodesk.AutoCAD.DatabaseServices.DBObject
    {
        public string Name { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
    }
}
