// Stand-in for Revit's Autodesk.Revit.DB.Plane: an origin, a unit normal and two unit axes in the plane.
using System;

namespace Autodesk.Revit.DB
{
    public class Plane : GeometryObject
    {
        private Plane(XYZ origin, XYZ normal, XYZ xVec)
        {
            Origin = origin; Normal = normal; XVec = xVec; YVec = normal.CrossProduct(xVec).Normalize();
        }

        public static Plane CreateByNormalAndOrigin(XYZ normal, XYZ origin)
        {
            if (normal == null || origin == null) throw new ArgumentNullException(normal == null ? nameof(normal) : nameof(origin));
            if (normal.IsZeroVector()) throw new ArgumentException("The normal is the zero vector.");
            XYZ unit = normal.Normalize();
            // The x axis: Z cross normal, or X when the normal runs along Z.
            XYZ xVec = Math.Abs(unit.X) < 1.0e-9 && Math.Abs(unit.Y) < 1.0e-9 ? XYZ.BasisX : XYZ.BasisZ.CrossProduct(unit).Normalize();
            return new Plane(origin, unit, xVec);
        }

        public XYZ Origin { get; }

        public XYZ Normal { get; }

        public XYZ XVec { get; }

        public XYZ YVec { get; }
    }
}
