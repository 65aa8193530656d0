using TELBEZO.CIM.PipePlanner.Enums;

namespace TELBEZO.CIM.PipePlanner
{
    /// <summary>
    /// Texts and values of the unit formats, names and sheet columns (written from their callers).
    /// </summary>
    internal static class Constants
    {
        internal const string Zero = "0";
        internal const string ZeroDecimal = "0";
        internal const string OneDecimal = "0.";
        internal const string PlusSign = "+";
        internal const string NegativeFormattedString = "-";
        internal const string StationUnitFormatspecifier = "0.";

        /// <summary>The description of Precision.Default: the largest number of decimals.</summary>
        internal const string MaximumPrecision = "Use drawing precision";

        /// <summary>Fixed-point format ("F2").</summary>
        internal const string FofString = "F";

        /// <summary>Cultures of the two digit groupings: comma decimals (Comma/Period) and period decimals (Period/Comma).</summary>
        internal const string CultureInfoFormatType = "de-DE";
        internal const string CultureInfoPeriodicType = "en-US";

        internal const char UnderScoreChar = '_';
        internal const string Space = " ";
        internal const string OpenBraces = "{";
        internal const string CloseBraces = "}";
        internal const string OpenParenthesis = "(";
        internal const string CloseParenthesis = ")";
        internal const string SingleSlashChar = "\\";
        internal const string DoubleSlashChar = "\\\\";

        /// <summary>Words of the group and column names.</summary>
        internal const string Both = "Both";
        internal const string RuleBase = " (Rule)";
        internal const string StructuresBase = "Structure";
        internal const string PipeBase = "Pipe";
        internal const string PipeInBase = "Pipe In";
        internal const string PipeOutBase = "Pipe Out";
        internal const string CatchmentBase = "Catchment";

        /// <summary>The header of the part-id column, and the key column of the parts table.</summary>
        internal const string PartIdText = "Id";

        internal static class Spreadsheetgear
        {
            /// <summary>The id of a row added in the sheet that no part has yet.</summary>
            internal const long NEW_PLACEHOLDER_ID = -1;

            internal static class ColumnNames
            {
                internal const string ID = "id";
                internal const string FROM_STRUCTURE = "from structure";
                internal const string TO_STRUCTURE = "to structure";
            }
        }

        internal static class PartDataConstants
        {
            internal static class NetworkTypes
            {
                internal const NetworkType PIPE = NetworkType.Pipe;
                internal const NetworkType STRUCTURE = NetworkType.Structure;
            }
        }
    }
}
