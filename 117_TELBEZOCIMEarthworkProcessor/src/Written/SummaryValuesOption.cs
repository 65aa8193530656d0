namespace TELBEZO.CIM.EarthworkProcessor
{
    /// <summary>
    /// The region label fields whose value is the earthwork set's (written from its caller).
    /// </summary>
    internal static class SummaryValuesOption
    {
        internal const string AreaEffectiveConstant = "AreaEffective";
        internal const string TotalDepthConstant = "TotalDepth";
    }
}
