namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    internal partial class DoubleTrackBar : System.Windows.Forms.Control
    {
    }
}
