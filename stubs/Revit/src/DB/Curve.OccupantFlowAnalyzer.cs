// Stand-in for Revit's Autodesk.Revit.DB.Curve (members OccupantFlowAnalyzer calls): the raw parameters of a bound
// curve run from 0 to its length; the normalized ones from 0 to 1.
namespace Autodesk.Revit.DB
{
    public abstract partial class Curve
    {
        public double GetEndParameter(int index) => index == 0 ? 0.0 : Length;

        public double ComputeNormalizedParameter(double rawParameter) => Length == 0 ? 0.0 : rawParameter / Length;

        public double ComputeRawParameter(double normalizedParameter) => normalizedParameter * Length;
    }
}
