namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    /// <summary>One grouping of the occupant load settings: spatial elements grouped by the value of a parameter,
    /// loads rounded up when asked.</summary>
    public partial class SpatialElementGroupInfo
    {
        public string Name { get; set; }

        public string Parameter { get; set; }

        public bool RoundUp { get; set; }
    }
}
