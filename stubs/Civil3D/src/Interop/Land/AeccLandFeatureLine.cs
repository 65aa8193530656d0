// Stand-in for Autodesk.AECC.Interop.Land.AeccLandFeatureLine, a feature line's COM object: its points of a kind, as
// one flat array of x, y, z.
using System.Linq;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;

namespace Autodesk.AECC.Interop.Land
{
    public class AeccLandFeatureLine : Autodesk.AutoCAD.Interop.Common.AcadObject
    {
        private readonly FeatureLine _featureLine;

        internal AeccLandFeatureLine(FeatureLine featureLine) : base(featureLine.ObjectId) { _featureLine = featureLine; }

        public object Points(AeccLandFeatureLinePointType type) =>
            _featureLine.GetPoints((FeatureLinePointType)(int)type).SelectMany(p => new[] { p.X, p.Y, p.Z }).ToArray();
    }
}
