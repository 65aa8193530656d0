// Stand-in for Revit's Autodesk.Creation.FamilyItemFactory (as Document.FamilyCreate gives it): makes family geometry.
using System;

namespace Autodesk.Revit.DB
{
    public partial class FamilyItemFactory
    {
        private const double Tolerance = 1.0e-6;
        private readonly Document document;

        internal FamilyItemFactory(Document document) { this.document = document; }

        /// <summary>An extrusion of closed loops lying on the sketch plane, from 0 to end along the plane's normal.</summary>
        public Extrusion NewExtrusion(bool isSolid, CurveArrArray profile, SketchPlane sketchPlane, double end)
        {
            if (profile == null) throw new ArgumentNullException(nameof(profile));
            if (sketchPlane == null) throw new ArgumentNullException(nameof(sketchPlane));
            if (profile.IsEmpty) throw new ArgumentException("The profile has no loops.");
            if (Math.Abs(end) < Tolerance) throw new ArgumentException("The extrusion has no depth.");
            Plane plane = sketchPlane.GetPlane();
            foreach (CurveArray loop in profile)
            {
                if (loop.IsEmpty) throw new ArgumentException("A profile loop has no curves.");
                for (int i = 0; i < loop.Size; i++)
                {
                    Curve curve = loop[i];
                    if (!curve.IsBound) throw new ArgumentException("A profile curve is unbound.");
                    foreach (XYZ point in new[] { curve.GetEndPoint(0), curve.GetEndPoint(1) })
                    {
                        if (Math.Abs(point.Subtract(plane.Origin).DotProduct(plane.Normal)) > Tolerance) throw new ArgumentException("A profile curve does not lie on the sketch plane.");
                    }
                    if (!curve.GetEndPoint(1).IsAlmostEqualTo(loop[(i + 1) % loop.Size].GetEndPoint(0), Tolerance)) throw new ArgumentException("A profile loop is not closed.");
                }
            }
            Extrusion extrusion = new Extrusion { IsSolid = isSolid, EndOffset = end, SketchPlaneId = sketchPlane.Id, Profile = profile };
            extrusion.Parameters.Add(new Parameter { Name = "Visible", ForgeParameterId = ParameterTypeId.IsVisibleParam.TypeId, StorageType = StorageType.Integer, Value = 1 });
            extrusion.Parameters.Add(new Parameter { Name = "Material", ForgeParameterId = ParameterTypeId.MaterialIdParam.TypeId, StorageType = StorageType.ElementId, Value = -1L });
            return document.Add(extrusion);
        }
    }
}
