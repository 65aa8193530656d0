namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    internal partial class GetInputForm : System.Windows.Forms.Form
    {
    }
}
