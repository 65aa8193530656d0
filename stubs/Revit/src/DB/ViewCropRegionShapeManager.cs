// Stand-in for Revit's Autodesk.Revit.DB.ViewCropRegionShapeManager: a view's crop shapes: the crop box's rectangle, in model coordinates.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class ViewCropRegionShapeManager
    {
        private readonly View view;

        internal ViewCropRegionShapeManager(View view) { this.view = view; }

        public IList<CurveLoop> GetCropShape() => new List<CurveLoop> { Rectangle(view.CropBox) };

        public CurveLoop GetAnnotationCropShape() => Rectangle(view.CropBox);

        /// <summary>The crop box's rectangle in the view plane, taken into model coordinates by the view's axes.</summary>
        private CurveLoop Rectangle(BoundingBoxXYZ box)
        {
            XYZ[] corners =
            {
                Point(box.Min.X, box.Min.Y), Point(box.Max.X, box.Min.Y), Point(box.Max.X, box.Max.Y), Point(box.Min.X, box.Max.Y)
            };
            CurveLoop loop = new CurveLoop();
            for (int i = 0; i < 4; i++) loop.Append(Line.CreateBound(corners[i], corners[(i + 1) % 4]));
            return loop;
        }

        private XYZ Point(double x, double y) => view.Origin.Add(view.RightDirection.Multiply(x)).Add(view.UpDirection.Multiply(y));
    }
}
