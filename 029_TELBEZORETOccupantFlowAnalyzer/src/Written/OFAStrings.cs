namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    internal partial class OFAStrings
    {
    }
}
