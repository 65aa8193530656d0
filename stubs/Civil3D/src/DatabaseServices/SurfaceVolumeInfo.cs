// Stand-in for Autodesk.Civil.DatabaseServices.SurfaceVolumeInfo: the cut and fill a volume surface holds in an outline.
namespace Autodesk.Civil.DatabaseServices
{
    public class SurfaceVolumeInfo
    {
        internal SurfaceVolumeInfo(double cut, double fill)
        {
            Cut = cut;
            Fill = fill;
        }

        public double Cut { get; }
        public double Fill { get; }
    }
}
