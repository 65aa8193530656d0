namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// Names of a structure's calculated values and of its inflow and outflow pipes' values, as
    /// PartAttribute.GetVlaueAttribute looks them up (written from that caller).
    /// </summary>
    internal static class StructureEnums
    {
        internal const string AdditonalBurial = "Additonal Burial";
        internal const string AdditonalDeflectionAngle = "Additonal Deflection Angle";
        internal const string BaffleArea = "Baffle Area";
        internal const string BaffleArea2 = "Baffle Area 2";
        internal const string BaffleArea3 = "Baffle Area 3";
        internal const string BaffleHeight = "Baffle Height";
        internal const string BurialDepth = "Burial Depth";
        internal const string DeflectionAngleMaximum = "Deflection Angle Maximum";
        internal const string DeflectionAngleMinimum = "Deflection Angle Minimum";
        internal const string DistanceDownstreamPipeId = "Distance Downstream Pipe Id";
        internal const string DistanceUpstreamPipeId = "Distance Upstream Pipe Id";
        internal const string DropDepth = "Drop Depth";
        internal const string DropHeight = "Drop Height";
        internal const string DropVerticalHeight = "Drop Vertical Height";
        internal const string DropWidth = "Drop Width";
        internal const string DropWidth1 = "Drop Width 1";
        internal const string DropWidth2 = "Drop Width 2";
        internal const string DropWidth3 = "Drop Width 3";
        internal const string EndWallX = "End Wall X";
        internal const string EndWallY = "End Wall Y";
        internal const string EndWallZ = "End Wall Z";
        internal const string InflowName = "Inflow Name";
        internal const string InflowDescription = "Inflow Description";
        internal const string InflowMaterial = "Inflow Material";
        internal const string InflowWidth = "Inflow Width";
        internal const string InflowHeight = "Inflow Height";
        internal const string InflowSlope = "Inflow Slope";
        internal const string OutflowName = "Outflow Name";
        internal const string OutflowDescription = "Outflow Description";
        internal const string OutflowMaterial = "Outflow Material";
        internal const string OutflowWidth = "Outflow Width";
        internal const string OutflowHeight = "Outflow Height";
        internal const string OutflowSlope = "Outflow Slope";
    }
}
