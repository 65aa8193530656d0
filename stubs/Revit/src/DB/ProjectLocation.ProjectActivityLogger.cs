// Stand-in for Revit's Autodesk.Revit.DB.ProjectLocation: a named location of the project: its offset from the shared coordinates and its site.
namespace Autodesk.Revit.DB
{
    public partial class ProjectLocation : Element
    {
        public double EastWest { get; set; }

        public double NorthSouth { get; set; }

        public double Elevation { get; set; }

        public double Angle { get; set; }

        /// <summary>Latitude and longitude of the site in radians.</summary>
        public double Latitude { get; set; }

        public double Longitude { get; set; }

        /// <summary>The shared position of a point of the project (rotation by Angle, then the offset).</summary>
        public ProjectPosition GetProjectPosition(XYZ point)
        {
            double cos = System.Math.Cos(Angle), sin = System.Math.Sin(Angle);
            return new ProjectPosition(EastWest + point.X * cos - point.Y * sin, NorthSouth + point.X * sin + point.Y * cos, Elevation + point.Z, Angle);
        }

        public SiteLocation GetSiteLocation() => new SiteLocation(Latitude, Longitude);
    }
}
