// Stand-in for Autodesk.Civil.DatabaseServices.SectionViewOffsetElevationLabel: a label of an offset and elevation in a
// section view (its feature).
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class SectionViewOffsetElevationLabel : FeatureLabel
    {
        public double Offset { get; set; }
        public double Elevation { get; set; }

        public static ObjectId Create(ObjectId sectionViewId, double offset, double elevation)
        {
            var view = (SectionView)sectionViewId.GetObject(OpenMode.ForRead);
            double x = 0, y = 0;
            view.FindXYAtOffsetAndElevation(offset, elevation, ref x, ref y);
            return Add(sectionViewId.Database, new SectionViewOffsetElevationLabel { FeatureId = sectionViewId, Offset = offset, Elevation = elevation }, new Point3d(x, y, 0));
        }
    }
}
