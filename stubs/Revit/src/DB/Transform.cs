// Stand-in for Revit's Autodesk.Revit.DB.Transform: a linear map with an origin (basis vectors and translation).
namespace Autodesk.Revit.DB
{
    public partial class Transform
    {
        private Transform(XYZ origin, XYZ basisX, XYZ basisY, XYZ basisZ) { Origin = origin; BasisX = basisX; BasisY = basisY; BasisZ = basisZ; }

        public static Transform Identity => new Transform(XYZ.Zero, XYZ.BasisX, XYZ.BasisY, XYZ.BasisZ);

        public XYZ Origin { get; set; }

        public XYZ BasisX { get; set; }

        public XYZ BasisY { get; set; }

        public XYZ BasisZ { get; set; }

        public Transform ScaleBasis(double scale) => new Transform(Origin, BasisX.Multiply(scale), BasisY.Multiply(scale), BasisZ.Multiply(scale));

        public XYZ OfVector(XYZ vector) => BasisX.Multiply(vector.X).Add(BasisY.Multiply(vector.Y)).Add(BasisZ.Multiply(vector.Z));

        public XYZ OfPoint(XYZ point) => Origin.Add(OfVector(point));
    }
}
