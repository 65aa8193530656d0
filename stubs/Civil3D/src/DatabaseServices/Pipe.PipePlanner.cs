// Stand-in for Autodesk.Civil.DatabaseServices.Pipe (members PipePlanner calls): its direction in plan and its
// hydraulic values, kept as set.
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Pipe
    {
        /// <summary>The direction from the start to the end in plan, in radians counter-clockwise from east.</summary>
        [JsonIgnore] public double Bearing => new Vector2d(EndPoint.X - StartPoint.X, EndPoint.Y - StartPoint.Y).Angle;

        public double EnergyGradeLineUp { get; set; }
        public double EnergyGradeLineDown { get; set; }
        public double HydraulicGradeLineUp { get; set; }
        public double HydraulicGradeLineDown { get; set; }
        public FlowDirectionMethodType FlowDirectionMethod { get; set; }
        public double FlowRate { get; set; }
        public HoldOnResizeType HoldOnResizeType { get; set; }
        public double JunctionLoss { get; set; }
        public int ReturnPeriod { get; set; }
    }
}
