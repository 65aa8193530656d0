// Stand-in for Revit's Autodesk.Revit.DB.SiteLocation: the geographic site of a project location, in radians.
namespace Autodesk.Revit.DB
{
    public partial class SiteLocation
    {
        internal SiteLocation(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }

        public double Latitude { get; }

        public double Longitude { get; }
    }
}
