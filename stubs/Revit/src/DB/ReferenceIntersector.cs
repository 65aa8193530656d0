// Stand-in for Revit's Autodesk.Revit.DB.ReferenceIntersector: casts a ray in a 3D view and finds the elements of the given categories whose boxes it passes through.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class ReferenceIntersector
    {
        private readonly List<ElementId> categoryIds;
        private readonly View3D view;

        public ReferenceIntersector(IList<ElementId> categoryIds, FindReferenceTarget target, View3D view)
        {
            this.categoryIds = categoryIds.ToList();
            this.view = view;
        }

        public bool FindReferencesInRevitLinks { get; set; }

        public IList<ReferenceWithContext> Find(XYZ origin, XYZ direction)
        {
            List<ReferenceWithContext> found = new List<ReferenceWithContext>();
            foreach (Element element in new FilteredElementCollector(view.Document, view.Id))
            {
                BoundingBoxXYZ box = element.get_BoundingBox(view);
                if (box == null || element.Category == null || !categoryIds.Contains(element.Category.Id)) continue;
                if (Hit(box, origin, direction, out double distance)) found.Add(new ReferenceWithContext(new Reference(element.Id), distance));
            }
            return found.OrderBy(r => r.Proximity).ToList();
        }

        /// <summary>Slab test of the ray against the box; only hits ahead of the origin count.</summary>
        private static bool Hit(BoundingBoxXYZ box, XYZ origin, XYZ direction, out double distance)
        {
            double near = 0, far = double.MaxValue;
            double[] o = { origin.X, origin.Y, origin.Z }, d = { direction.X, direction.Y, direction.Z };
            double[] min = { box.Min.X, box.Min.Y, box.Min.Z }, max = { box.Max.X, box.Max.Y, box.Max.Z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-12)
                {
                    if (o[i] < min[i] || o[i] > max[i]) { distance = 0; return false; }
                    continue;
                }
                double t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            distance = near;
            return near <= far;
        }
    }
}
