namespace TELBEZO.CIM.PipeDesigner
{
    partial class SpreadsheetGearFunctions
    {
    }
}
