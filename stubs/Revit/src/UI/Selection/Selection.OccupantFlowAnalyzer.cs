// Stand-in for Revit's Autodesk.Revit.UI.Selection.Selection (member OccupantFlowAnalyzer calls): picking a point,
// answered from the queue of points the host or a test puts there (none left: the user cancelled).
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI.Selection
{
    public partial class Selection
    {
        public Queue<XYZ> PointPicks { get; } = new Queue<XYZ>();

        public XYZ PickPoint(string statusPrompt)
        {
            if (PointPicks.Count > 0) return PointPicks.Dequeue();
            throw new Exceptions.OperationCanceledException("The user aborted the pick operation.");
        }
    }
}
