using System;

namespace TELBEZO.CIM.LayerBoss
{
    /// <summary>The Yes/No texts of the layer and object layer spreadsheets.</summary>
    partial class Utils
    {
        internal static string GetYesNoStatus(bool status) => status ? "Yes" : "No";

        /// <summary>True for "Yes" in any letter case; any other text is false.</summary>
        internal static bool GetTrueFalseStatus(string status) => string.Equals(status, "Yes", StringComparison.OrdinalIgnoreCase);
    }
}
