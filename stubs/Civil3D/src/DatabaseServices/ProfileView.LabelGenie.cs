// Stand-in for Autodesk.Civil.DatabaseServices.ProfileView: the station and elevation at a drawing point (false when
// the point is outside the view's station range) (LabelGenie).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class ProfileView
    {
        public bool FindStationAndElevationAtXY(double x, double y, ref double station, ref double elevation)
        {
            var alignment = AlignmentId.IsValid ? (Alignment)AlignmentId.GetObject(OpenMode.ForRead) : null;
            double start = alignment?.StartingStation ?? 0;
            station = start + x - Location.X;
            elevation = ElevationMin + (y - Location.Y) / VerticalExaggeration;
            return alignment == null || (station >= start - 1e-9 && station <= alignment.EndingStation + 1e-9 && y >= Location.Y - 1e-9);
        }
    }
}
