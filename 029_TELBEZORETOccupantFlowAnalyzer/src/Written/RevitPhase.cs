namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    internal partial class RevitPhase
    {
    }
}
