// Stand-in for Revit's Autodesk.Revit.DB.Solid (members OccupantFlowAnalyzer calls): its volume, worked out where the
// stand-in makes the solid (an extrusion: profile area times depth).
namespace Autodesk.Revit.DB
{
    public partial class Solid
    {
        public double Volume { get; internal set; }
    }
}
