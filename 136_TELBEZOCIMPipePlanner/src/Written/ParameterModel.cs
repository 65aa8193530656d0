namespace TELBEZO.CIM.PipePlanner
{
    /// <summary>
    /// Column names of the import sheet (written from ExcelOperations, their caller).
    /// </summary>
    internal static class ParameterModel
    {
        /// <summary>The part-id column's header, lower case.</summary>
        internal const string PartNameColumn = "partid";
        internal const string PartTypeColumn = "TYPE";
        internal const string œPndDelimiter = "#";
    }
}
