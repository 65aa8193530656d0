// Stand-in for Revit's Autodesk.Revit.DB.LocationPoint (members the dashboard DAL calls): the rotation about the point, in radians.
namespace Autodesk.Revit.DB
{
    public partial class LocationPoint
    {
        public double Rotation { get; set; }
    }
}
