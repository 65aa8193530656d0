namespace TELBEZO.CIM.PipePlanner
{
    /// <summary>
    /// Texts of the workbook export and import (written from ExcelOperations, their caller).
    /// </summary>
    internal static class Statement
    {
        internal const string œWhitespace = " ";
        internal const string œEachStr = "_";
        internal const string œEachNotationUpperStr = "CATCHMENT";
        internal const string œDefaultNameHeader = "PartID";
        internal const string œUnspecifiedError = "The workbook could not be written.";
        internal const string œPipeParts = "Pipes";
        internal const string œStructures = "Structures";
        internal const string œCadasures = "Catchments";
    }
}
