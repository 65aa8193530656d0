// Stand-in for Revit's Autodesk.Revit.DB.CurveLoop: curves joined end to end, such as a crop boundary.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class CurveLoop : IEnumerable<Curve>
    {
        private readonly List<Curve> curves = new List<Curve>();

        public void Append(Curve curve) => curves.Add(curve);

        public IEnumerator<Curve> GetEnumerator() => curves.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => curves.GetEnumerator();
    }
}
