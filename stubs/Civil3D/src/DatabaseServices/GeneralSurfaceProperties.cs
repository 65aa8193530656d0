// Stand-in for Autodesk.Civil.DatabaseServices.GeneralSurfaceProperties (the count and elevations of a surface's points).
namespace Autodesk.Civil.DatabaseServices
{
    public class GeneralSurfaceProperties
    {
        public int NumberOfPoints { get; internal set; }
        public double MeanElevation { get; internal set; }
        public double MinimumElevation { get; internal set; }
        public double MaximumElevation { get; internal set; }
    }
}
