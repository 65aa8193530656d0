// Stand-in for Revit's Autodesk.Revit.DB.CurveLoop (member OccupantFlowAnalyzer calls): the length of its curves.
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class CurveLoop
    {
        public double GetExactLength() => this.Sum(curve => curve.Length);
    }
}
