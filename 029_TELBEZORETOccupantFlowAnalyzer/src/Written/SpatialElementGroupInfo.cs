namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    public partial class SpatialElementGroupInfo
    {
    }
}
