// Stand-in for Revit's Autodesk.Revit.DB.ProjectPosition: a position in shared coordinates.
namespace Autodesk.Revit.DB
{
    public partial class ProjectPosition
    {
        public ProjectPosition(double eastWest, double northSouth, double elevation, double angle) { EastWest = eastWest; NorthSouth = northSouth; Elevation = elevation; Angle = angle; }

        public double EastWest { get; }

        public double NorthSouth { get; }

        public double Elevation { get; }

        public double Angle { get; }
    }
}
