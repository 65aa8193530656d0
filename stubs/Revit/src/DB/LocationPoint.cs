// Stand-in for Revit's Autodesk.Revit.DB.LocationPoint: the point an element stands at.
namespace Autodesk.Revit.DB
{
    public partial class LocationPoint : Location
    {
        public XYZ Point { get; set; } = XYZ.Zero;

        public override bool Move(XYZ translation)
        {
            Point = Point.Add(translation);
            return true;
        }
    }
}
