/*
 * Builds and parses labels that pair a parameter's text with a display name in angle brackets,
 * looking names up in the shared dashboard dataset from Common.GetDashboardDS. The two
 * GetDisplayNameAndSymbol overloads append " <DisplayName>" from either the ParameterType table,
 * found by integer ID, or the SpecTypeId table, found by string type id.
 * GetParameterTypeRowFromSymbol reverses that label form by pulling out the bracketed name and
 * matching it to a ParameterType row. GetSymbolsAsCommaList joins symbols into a comma-wrapped
 * list for whole-word searches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.Revit.UserControls
{
    class ParameterUtils
    {

        public static string GetDisplayNameAndSymbol(string text, int ID)
        {
            string sResult = text;
            TELBEZO.Revit.DashboardData.DashboardDS dashboardDS = Common.GetDashboardDS();

            TELBEZO.Revit.DashboardData.DashboardDS.ParameterTypeRow parameterTypeRow = dashboardDS.ParameterType.FindByID(ID);
            // A missing row or blank display name returns the text unchanged; otherwise "Length"
            // with a row whose DisplayName is "mm" becomes "Length <mm>".
            if (parameterTypeRow != null && !String.IsNullOrWhiteSpace(parameterTypeRow.DisplayName))
            {
                sResult = sResult + " <" + parameterTypeRow.DisplayName + ">";
            }
            return sResult;
        }

        public static string GetDisplayNameAndSymbol(string text, string ID)
        {
            string sResult = text;
            TELBEZO.Revit.DashboardData.DashboardDS dashboardDS = Common.GetDashboardDS();
            TELBEZO.Revit.DashboardData.DashboardDS.SpecTypeIdRow specTypeIdRow = dashboardDS.SpecTypeId.FindByTypeId(ID);
            // Same rule as the integer overload, but the lookup goes to the SpecTypeId table by
            // its string key.
            if (specTypeIdRow != null && !String.IsNullOrWhiteSpace(specTypeIdRow.DisplayName))
            {
                sResult = sResult + " <" + specTypeIdRow.DisplayName + ">";
            }
            return sResult;
        }


        /// <summary>
        /// Parses the name of the TELBEZO parameter from the symbol.
        /// </summary>
        /// <param name="parameterSymbol">The parameter symbol.</param>
        public static TELBEZO.Revit.DashboardData.DashboardDS.ParameterTypeRow GetParameterTypeRowFromSymbol(string parameterSymbol)
        {
            TELBEZO.Revit.DashboardData.DashboardDS.ParameterTypeRow parameterTypeRow = null;

            if (string.IsNullOrWhiteSpace(parameterSymbol)) { return null; }

            int lastIndex = parameterSymbol.LastIndexOf('>');
            // A '>' at index 0 also yields null, since no name could precede it.
            if (lastIndex > 0)
            {
                parameterSymbol = parameterSymbol.Substring(0, lastIndex);
            }
            else
            {
                return null;
            }

            // The '<' must come after at least one character, so a label such as "<mm>" with no
            // text before it returns null; "Length <mm>" trims to "Length <mm" and then to "mm".
            lastIndex = parameterSymbol.LastIndexOf('<');
            if (lastIndex > 0)
            {
                parameterSymbol = parameterSymbol.Substring(lastIndex + 1);
            }
            else
            {
                return null;
            }

            foreach (TELBEZO.Revit.DashboardData.DashboardDS.ParameterTypeRow row in Common.GetDashboardDS().ParameterType)
            {
                // The first row whose display name matches, ignoring case, is returned and the
                // search stops there.
                if (row.DisplayName.Equals(parameterSymbol, StringComparison.InvariantCultureIgnoreCase))
                {
                    parameterTypeRow = row;
                    break;
                }
            }

            return parameterTypeRow;
        }

        /// <summary>
        /// Returns a single string concatenation of specTypeIdRow.Symbol using commas as a delimiter
        /// with a prefix of comma and a suffix of comma so its easy to select whole words between
        /// commas.
        /// </summary>
        public static string GetSymbolsAsCommaList(List<DashboardDS.SymbolTypeIdRow> specTypeIdRows)
        {
            if (specTypeIdRows == null)
            {
                throw new ArgumentNullException("specTypeIdRows");
            }
            var sb = new StringBuilder();
            foreach (TELBEZO.Revit.DashboardData.DashboardDS.SymbolTypeIdRow row in specTypeIdRows)
            {
                if (!string.IsNullOrWhiteSpace(row.Symbol))
                {
                    // Commas go only between kept symbols, so blank symbols leave no empty slots.
                    if (sb.Length > 0)
                    {
                        sb.Append(",");//to allow for exact word match ,foobar,
                    }
                    sb.Append(row.Symbol);
                }
            }
            sb.Append(",");//to allow for exact word match ,foobar,
            // The length is at least one after the closing comma, so the leading comma is always
            // added: symbols "A" and "B" give ",A,B,", and an empty list gives ",,".
            if (sb.Length > 0)
            {
                return "," + sb.ToString(); //a comma at the beginning
            }
            return sb.ToString();
        }
    }
}
