namespace TELBEZO.CIM.PipePlanner
{
    /// <summary>
    /// Texts of the sheet's layout and formulas (written from Common, their caller).
    /// </summary>
    internal static class Encoding
    {
        internal const string AnalyticsCategoryName = "CIM";
        internal const string MainCellColor = "#FF000000";
        internal const string MainBoldCellColor = "#FF1F3864";
        internal const string FirstHeaderCell = "A1";
        internal const string FirstHeaderFormula = "PartID";
        internal const string HeaderUnitSeparator = " ";
        internal const string FormulaPrefix = "=";
        internal const string RoundFormulaStart = "=ROUND(";
        internal const string RoundFormulaSeparator = ",";
        internal const string RoundFormulaEnd = ")";
        internal const string NumberFormat = "General";
        internal const string DefaultSheetName = "Sheet1";

        internal static readonly string[] DefaultPropertyNames = { "PartID", "XX_PP_PART_NAME" };

        /// <summary>The unit tags a column header may end with.</summary>
        internal static readonly string[] Units = { "(mm)", "(cm)", "(dm)", "(m)", "(km)", "(in)", "(ft)", "(yd)", "(mi)", "(deg)", "(rad)", "(grad)" };
    }
}
